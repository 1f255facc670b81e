// Stand-in for the portal's knowledgeware process engine (BOServicesInterfaces BOProcessContext, BOResult): runs process instances step by step (format: corefoundation ProcessManager).
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.context;
using com.quavanex.BOInterfaces.BODataInterfaces.type;
using com.quavanex.catjsystem;
using com.quavanex.corefoundation;
using com.quavanex.defaultkit.BOEngineImpl;
using com.quavanex.defaultkit.BOEngineImpl.type;
using com.quavanex.defaultkit.BOEngineImpl.util;

namespace com.quavanex.BOInterfaces.BOServicesInterfaces
{
    public class BOResult
    {
        public const int RUNNING = 1;     // a step waits: the outputs are its BOForm
        public const int FINISHED = 2;    // the outputs are the DefaultBOProcessV11 holding the output values
        public const int REQUIRED = -11;  // the process cannot go on: no description, a missing input, an output whose expression fails to compute
                                          // (an output naming a value nobody gave is left out, and the process finishes)

        private int _status;
        private BOObject _outputs;
        private System.String _xml;

        public BOResult(int iStatus, BOObject iOutputs, System.String iXML) { _status = iStatus; _outputs = iOutputs; _xml = iXML; }

        public virtual int getStatus() { return _status; }
        public virtual BOObject getOutputs() { return _outputs; }
        public virtual System.String getXMLDescription() { return _xml; }
    }

    public class BOProcessContext
    {
        private class Instance
        {
            public DefaultBOProcessV11 process;
            public CATXMLNode[] steps;
            public int step;
            public java.util.Hashtable values = new java.util.Hashtable();
        }

        private ProcessManager _manager;
        private java.util.Hashtable _instances = new java.util.Hashtable();

        public BOProcessContext(ProcessManager iManager) { _manager = iManager; }

        // A new instance of the process, its description read; its uid is a new DefaultBOuid whose source is the process id.
        public virtual BOuid initProcess(BOuid iProcess, BOUserExeContext iContext)
        {
            Instance p = new Instance();
            p.process = new DefaultBOProcessV11(new DefaultBOuid(iProcess.getAsString()), iProcess.getAsString());
            p.process.setContext(iContext);
            CATXMLNode description = _manager.readDescription(iProcess);
            if (description != null)
            {
                p.process.setDescription(description);
                p.steps = XMLManipulator.getElements(description, "Step");
            }
            _instances.put(p.process.getBOuid().getAsString(), p);
            return p.process.getBOuid();
        }

        public virtual BOResult run(BOuid iProcess, java.util.Hashtable iInputs)
        {
            Instance p = get(iProcess);
            if (p == null) return none(iProcess);
            p.values = iInputs == null ? new java.util.Hashtable() : (java.util.Hashtable)iInputs.clone();
            foreach (CATXMLNode input in XMLManipulator.getElements(p.process.getDescription(), "Input"))
                if (p.values.get(input.getAttributeValue("name")) == null) return result(p, BOResult.REQUIRED, null, "missing input " + input.getAttributeValue("name"));
            p.step = 0;
            return show(p);
        }

        // Next: the values of the step are kept and the process goes on to its next step, or finishes after the last one.
        public virtual BOResult setNextStep(BOuid iProcess, java.util.Hashtable iValues)
        {
            Instance p = get(iProcess);
            if (p == null) return none(iProcess);
            for (java.util.Enumeration e = iValues.keys(); e.hasMoreElements(); )
            {
                object key = e.nextElement();
                p.values.put(key, iValues.get(key));
            }
            p.step++;
            return show(p);
        }

        public virtual BOResult setPreviousStep(BOuid iProcess)
        {
            Instance p = get(iProcess);
            if (p == null) return none(iProcess);
            if (isBackSupported(iProcess)) p.step--;
            return show(p);
        }

        // Stops the process: it finishes with the outputs that the values known so far give.
        public virtual BOResult setFinished(BOuid iProcess)
        {
            Instance p = get(iProcess);
            if (p == null) return none(iProcess);
            p.step = p.steps.Length;
            return show(p);
        }

        public virtual bool isBackSupported(BOuid iProcess)
        {
            Instance p = get(iProcess);
            return p != null && p.step > 0 && p.step < p.steps.Length;
        }

        // The last step when it has no field: nothing to go on with, the process can only be finished (or gone back from).
        public virtual bool isLastProcessStep(BOuid iProcess)
        {
            Instance p = get(iProcess);
            return p != null && p.step == p.steps.Length - 1 && XMLManipulator.getElements(p.steps[p.step], "Field").Length == 0;
        }

        // The instance of a process whose description was read.
        private Instance get(BOuid iProcess)
        {
            Instance p = iProcess == null ? null : (Instance)_instances.get(iProcess.getAsString());
            return p != null && p.steps != null ? p : null;
        }

        private BOResult none(BOuid iProcess)
        {
            return result(null, BOResult.REQUIRED, null, "no process description for " + (iProcess == null ? null : iProcess.getSourceName()));
        }

        private BOResult show(Instance p)
        {
            if (p.step < p.steps.Length) return result(p, BOResult.RUNNING, new ProcessForm(p.steps[p.step], p.values), null);
            foreach (CATXMLNode output in XMLManipulator.getElements(p.process.getDescription(), "Output"))
            {
                System.String name = output.getAttributeValue("name");
                try { p.process.setAttributeValue(null, new StringBOuid("", name), ProcessManager.compute(output.getAttributeValue("value"), p.values)); }
                catch (System.Exception e) { return result(p, BOResult.REQUIRED, null, "output " + name + ": " + e.Message); }
            }
            return result(p, BOResult.FINISHED, p.process, null);
        }

        private BOResult result(Instance p, int iStatus, BOObject iOutputs, System.String iMessage)
        {
            CATXMLNode xml = new CATXMLNode("BOResult");
            xml.setAttr("Status", iStatus);
            if (p != null) xml.setAttr("Process", p.process.getBOName().getName());
            if (iStatus == BOResult.RUNNING) xml.setAttr("Step", iOutputs.getBOName().getName());
            if (iMessage != null) xml.setAttr("Message", iMessage);
            return new BOResult(iStatus, iOutputs, xml.toString());
        }
    }
}
