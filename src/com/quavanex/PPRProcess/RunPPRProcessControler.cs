using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BOServicesInterfaces;
using com.quavanex.corefoundation.BODataInterfaces;
using com.quavanex.corefoundation.BOEngineInterfaces;
using com.quavanex.corefoundation.BODataInterfaces.type;
using com.quavanex.BOInterfaces.BODataInterfaces.type;

using System.Collections;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using GC = com.quavanex.catjdialog.GC;

using com.quavanex.PPRNBregistry.controler;
using com.quavanex.PPRNBregistry.dialog;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.utils;

namespace com.quavanex.PPRProcess
{
    /// <summary>
    /// 
    /// 
    /// Class allowing to run a portal knowledgeware process.
    /// 
    /// Usage:
    /// 
    /// REQUIRED PARAMETERS:
    /// 
    /// processID = Name of the knowledgeware processus to be Run. It should therefore contain the fully specified package where this process is located (ex = PPRBSF.RunBSFProcess) This processes is supposed to return an output of kind BOForm supporting jdialogDescription representation.
    /// 
    /// OPTIONAL PARAMETERS:
    /// 
    /// setOK = "true" | "false". Allows to add a Ok tp validate the data in the jdialog returned by the process (allow to go to the next step of the process => userContext.setNextStep). The default value is true.  
    /// setCancel = "true" | "false". Allows to add a Cancel button in the jdialog returned by the process (allow to stop the Wizard => userContext.setFinished). The default value is true.  
    /// setBack = "true" | "false". Allows to add a Back button in the jdialog returned by the process (allow to go to the previous step of the process => userContext.setPreviousStep).
    /// paramList = a list of parameters that should be the input parameters of the process. (ex= "prt=E:\users\jdoe\pprbsf\BSF\resources\MetalCore\0311.CATProduct&prtUID=BSFFileres#0311.CATProduct&BSF=0311&configurationFile=E:\users\jdoe\pprbsf\BSF\resources\MetalCore\MetalCoreConfiguration.txt")
    /// lazyInit = "true" | "false". Allow to specify  whether the process should start immediately or not (Knowledgeware runProcess method to be called in Java).
    /// </summary>
    public partial class RunPPRProcessControler : PPRWidgetDialog
    {
		private const System.String COMPONENT_NAME = "PPRProcess";
        private const int FINISHED = 2;
        private const int REQUIRED = -11;
        private BOProcessContext _userContext = null;

        /// <summary>
        /// quand on demarre on est dans  le step
        /// </summary>
        private System.String _step = null;
        private System.String _processKey = null;
        private System.String _processID = null;
        private BOuid i_processID = null;
        private System.String _nextPage = null;
        private java.util.Hashtable _paramList = null;
        private System.String _buttonOk = "true";
        private System.String _buttonCancel = "true";
        private System.String _buttonBack = "false";
        private System.String _lazyInit = "false";
        private System.String _displayError = "true";

        /// <summary>
        /// Outputs of the process once it is terminated
        /// </summary>
        private java.util.Hashtable _outputs;
        private CATButton _previousButton;
        private CATButton _nextButton;
        private CATButton _cancelButton;

        public CATFrame _frame;
        public BOObject _output;

        /// <summary>
        /// notification emisse en fin de process
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(8)]
        public static CATNotification _processTerminated;

        public static CATTrace _trace;


        /// <summary>
        /// Widget currently displayed (that needs to be unregistered wnen destroyed)
        /// </summary>
        private PPRWidgetDialog _currentWidget = null;
        public RunPPRProcessControler(CATDialog iParent, System.String iName)
            : base(iParent, iName, COMPONENT_NAME)
        {
            // The process starts as soon as the dialog is created, unless lazyInit defers it.
            addCallback(getCreateNotification(), this, "onStartProcess", null);

            // _trace is set by the static constructor, which runs before any instance constructor.
            _trace.println("Instanciate RunPPRProcessControler");
        }

 
        /////////////////////////  METHODES SURCHARGEES  /////////////////////////////////////////////


        private void detachCallBack()
        {
            removeCallback(getCreateNotification(), this, "onStartProcess", null);
            removeCallBackButtons();
        }

        private void removeCallBackButtons()
        {
            if (_previousButton != null)
            {
                _previousButton.removeCallback(_previousButton.getButtonActivatedNotification(), this, "backProcess", null);
                _previousButton = null;
            }

            if (_nextButton != null)
            {
                _nextButton.removeCallback(_nextButton.getButtonActivatedNotification(), this, "okProcess", null);
                _nextButton = null;
            }

            if (_cancelButton != null)
            {
                _cancelButton.removeCallback(_cancelButton.getButtonActivatedNotification(), this, "cancelProcess", null);
                _cancelButton = null;
            }
        }


     

        /// <summary>
        /// allows to instanciate an engin without specifying a parent dialog
        /// </summary>
        public RunPPRProcessControler()
        {
        }

        public virtual CATNotification getProcessTerminatedNotification()
        {
            return _processTerminated;
        }

        public override System.String getCtrlName()
        {
            return "PPRProcessWidget";
        }

        public override com.quavanex.PPRNBregistry.action.interfaces.ActionDescription[] getSupportedActions()
        {
            // no action managed by this controler
            return null;
        }


        /// <summary>
        /// Starts to execute the Process
        /// </summary>
        public virtual void onStartProcess(CATDialog iSource, CATNotification iNotification, System.Object iData)
        {
            _trace.println("onStartProcess _processID=" + _processID);

            // Only the exact value "true" defers the start; any other value starts at once.
            if (!StringImpl.equals(getLazyInit(), "true"))
            {
                start(iSource);
            }
        }

       
        public override void requestDestruction()
        {
            java.lang.System.@out.println("requestDestruction");
            // The step widget is closed before the callbacks go, and the base destruction runs
            // last.
            unregisterCurrentWidget();
            detachCallBack();
           
            base.requestDestruction();
        }

        /// <summary>
        /// S'il arrive quelque chose au process (autre que sa terminaison ), il est detache
        /// </summary>
        public override void listenDestroyEvent()
        {
            // Unlike requestDestruction, this only releases the widget and callbacks; the dialog
            // itself is not destroyed.
            java.lang.System.@out.println("listenDestroyEvent");
            unregisterCurrentWidget();
            detachCallBack();
        }



        public virtual void setOKButton(System.String button)
        {
            _buttonOk = button;
        }

        public virtual System.String getOKButton()
        {
            return _buttonOk;
        }

        public virtual void setCancelButton(System.String button)
        {
            _buttonCancel = button;
        }

        public virtual System.String getCancelButton()
        {
            return _buttonCancel;
        }

        public virtual void setBackButton(System.String button)
        {
            _buttonBack = button;
        }

        public virtual System.String getBackButton()
        {
            return _buttonBack;
        }

        public virtual System.String getNextPage()
        {
            return _nextPage;
        }

        public virtual void setNextPage(System.String page)
        {
            _nextPage = page;
            _trace.println("setNextPage=" + _nextPage);
        }

        public virtual System.String getProcessID()
        {
            return _processID;
        }

        public virtual void setProcessID(System.String id)
        {
            _processID = id;
            _trace.println("setProcessID=" + _processID);
        }

        public virtual System.String getStep()
        {
            return _step;
        }

        public virtual void setStep(System.String step)
        {
            _step = step;
            _trace.println("setStep=" + _step);
        }

        public virtual System.String getLazyInit()
        {
            return _lazyInit;
        }

        public virtual void setLazyInit(System.String lazyInit)
        {
            _lazyInit = lazyInit;
        }

        public virtual System.String getDisplayError()
        {
            return _displayError;
        }

        public virtual void setDisplayError(System.String displayError)
        {
            _displayError = displayError;
        }

        public virtual java.util.Hashtable getParamList()
        {
            return _paramList;
        }

        public virtual void setParamList(java.util.Hashtable paramList)
        {
            _paramList = paramList;
        }

        /// <summary>
        /// Allows to specify the parameters of the process via a table
        /// </summary>
        public virtual void setParameters(System.String @params)
        {
            if (_trace.isActivated())
                _trace.println("setParameters(" + @params + ")");

            // The text takes the form "a=1&b=2". A null string leaves the current list unchanged.
            if (@params != null)
                _paramList = ParametersServices.extractParameters(@params, '&', '=');
        }

        public virtual System.String getParameters()
        {
            // This is the inverse of setParameters and uses the same '&' and '=' separators.
            System.String @params = ParametersServices.convertToString(_paramList, '&', '=');

            if (_trace.isActivated())
                _trace.println("getParameters=" + @params);

            return @params;
        }

        private void unregisterCurrentWidget()
        {
            if (_currentWidget != null)
            {
                // The callback is removed before the widget is closed, so this close is not
                // handled a second time by onWidgetClose.
                CATHookup.getHookup(_frame.getSession()).removeCallback(_currentWidget.getCloseNotification(), this, "onWidgetClose", null);
                _currentWidget.processCloseNotification(null);
            }

            _currentWidget = null;
        }

        private void registerCurrentWidget(PPRWidgetDialog widget)
        {
            // Only one step widget is tracked at a time; any earlier one is closed first.
            unregisterCurrentWidget();

            _currentWidget = widget;

            CATHookup.getHookup(_frame.getSession()).addCallback(_currentWidget.getCloseNotification(), this, "onWidgetClose", null);
        }
  

        public virtual java.util.Hashtable getOutputs()
        {
            return _outputs;
        }
        /// <summary>
        /// Building of the output panel of the proces
        /// </summary>

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void buildResultPanel(BOProcessContext _context, BOResult _result)
        {
            _trace.println(">>>>> BOResult=" + _result + " status=" + _result.getStatus());
            _trace.println("XML result=" + _result.getXMLDescription());

            // There are three outcomes. FINISHED ends the process, any status other than REQUIRED
            // shows a step, and REQUIRED is reported as an error.
            if (_result.getStatus() == FINISHED)
            {
                _trace.println("process terminated");
                _output = null;

                _trace.println("process terminated _result.getOutputs()=" + _result.getOutputs());

                // Outputs are read only from this process type; otherwise _outputs keeps whatever
                // it held before.
                if (_result.getOutputs() is com.quavanex.defaultkit.BOEngineImpl.DefaultBOProcessV11)
                {
                    com.quavanex.defaultkit.BOEngineImpl.DefaultBOProcessV11 process = (com.quavanex.defaultkit.BOEngineImpl.DefaultBOProcessV11)_result.getOutputs();
                    _outputs = process.getOutputValues();
                }

                // Once finished, the panel is emptied and no button or create callback stays
                // attached.
                clearFrame();

                // detachment 
                detachCallBack();

                _trace.println("getNextPage()=" + getNextPage() + " isOnTop()=" + isOnTop());
                if (getNextPage() != null)
                {
                    // jump to the next widget

                    CATDocumentManager documentManager = CATDocumentManager.getDocumentManager(_frame);

                    // Outputs become "key=value" pairs joined by "&". For example, {a=1, b=2}
                    // gives "a=1&b=2", in hashtable enumeration order, which is not fixed.
                    java.lang.StringBuffer URLParams = new java.lang.StringBuffer("");

                    // pass the outputs of the process as parameters of the next widget
                    if (_outputs != null)
                    {
                        java.util.Enumeration e = _outputs.keys();
                        bool first = true;
                        while (e.hasMoreElements())
                        {
                            System.String key = (System.String)e.nextElement();
                            _trace.println("key[" + key + "]=" + _outputs.@get(key));

                            if (!first)
                                URLParams.append("&");

                            URLParams.append(key + "=" + _outputs.@get(key));

                            first = false;
                        }
                    }

                    // This widget is closed before the next page is activated.
                    processCloseNotification(_frame.getSession());
                    documentManager.activate(getNextPage(), URLParams.ToString());
                }
                else
                {
                    processCloseNotification(_frame.getSession());

                    // If this widget is on top, its window is unstacked. Otherwise the shared page
                    // is told through _processTerminated.
                    if (isOnTop())
                    {
                        // The current widget is not shared with others we close the window
                        CATDocumentManager documentManager = CATDocumentManager.getDocumentManager(_frame);
                        documentManager.unstack();
                    }
                    else
                        sendNotification(_processTerminated);					// Une asynchronous notification commme ca tout le monde a peut &re change de page

                    // The step notification carries _processKey so listeners can match it to the
                    // process they started.
                    CATHookup.getHookup(_frame.getSession()).sendNotification(new PPRProcessStepNotification(this, _processKey));
                }
            }
            else if (_result != null && _result.getStatus() != REQUIRED)
            {

                _output = _result.getOutputs();

                if (_output is BOForm)
                {
                    _trace.println("_output result=" + _output);

                    BORenderer renderer = ((BOForm)_output).getRenderer();

                    // Only forms with a jdialog description are shown. Otherwise the previous
                    // content stays in place.
                    if (renderer.isRepTypeSupported("JDIALOG_DESCRIPTION"))
                    {
                        clearFrame();

                        CATFrame panel = new CATFrame(_frame, "appli");
                        _frame.setConstraints(panel, new GC(0, 0, 2, 1, 4, 0));

                        CATFrame _outputFrame = new CATFrame(panel, "renderer");

                        java.util.Hashtable hash = new java.util.Hashtable();
                        hash.put("CATFrame", _outputFrame);
                        // The hashtable goes in and out. "CATFrame" is the parent passed in, and
                        // the renderer may add a "PPRWidgetDialog" to it.
                        _outputFrame = (CATFrame)renderer.getRepresentation("JDIALOG_DESCRIPTION", hash);

                         PPRWidgetDialog subPanel = (PPRWidgetDialog)hash.@get("PPRWidgetDialog");

                        // Registering lets a close by the widget be noticed, and lets the next
                        // step or destruction close it.
                        if (subPanel != null)
                            registerCurrentWidget(subPanel);
                        // this call back is released when widget are closed

                        panel.setConstraints(_outputFrame, new GC(0, 0, 2, 1, 4, 0));

                        // creation subpanel

                        CATFrame actionFrame = new CATFrame(panel, "actions");

                        System.String catalogName = null;
                        if (_processID != null)
                        {
                            // The catalog is the last dot-separated part of the process id, so
                            // "PPRBSF.RunBSFProcess" gives "RunBSFProcess". With no dot, the
                            // buttons keep their default titles.
                            int i = _processID.LastIndexOf(".");
                            if (i != -1)
                                catalogName = _processID.Substring(i + 1);
                        }

                        // Buttons are placed left to right as Previous, Next, Cancel, and only the
                        // ones shown take a column. Without Back, Next is at column 0 and Cancel
                        // at column 1.
                        int index = 0;
                        if (StringImpl.equals(getBackButton(), "true") && _context.isBackSupported(i_processID))
                        {
                            _previousButton = new CATButton(actionFrame, "Previous");
                            System.String buttonTitle = null;
                            if (catalogName != null)
                                buttonTitle = getSession().getMessageCatalog().@get(catalogName, _output.getBOName().getName() + ".Previous.Title");
                            if (buttonTitle != null)
                                _previousButton.setTitle(buttonTitle);
                            _previousButton.addCallback(_previousButton.getButtonActivatedNotification(), this, "backProcess", null);
                            actionFrame.setConstraints(_previousButton, new GC(index, 0, 1, 1, 6, 0));
                            index++;
                        }

                        // Next is never offered on the last step of the process.
                        if (StringImpl.equals(getOKButton(), "true") && !getUserContext().isLastProcessStep(i_processID))
                        {
                            _nextButton = new CATButton(actionFrame, "Next");
                            System.String buttonTitle = null;
                            if (catalogName != null)
                                buttonTitle = getSession().getMessageCatalog().@get(catalogName, _output.getBOName().getName() + ".Next.Title");
                            if (buttonTitle != null)
                                _nextButton.setTitle(buttonTitle);
                            _nextButton.addCallback(_nextButton.getButtonActivatedNotification(), this, "okProcess", null);
                            actionFrame.setConstraints(_nextButton, new GC(index, 0, 1, 1, 6, 0));
                            index++;

                            // Next becomes the default button of the step panel.
                            panel.setDefaultButton(_nextButton);
                        }

                        if (StringImpl.equals(getCancelButton(), "true"))
                        {
                            _cancelButton = new CATButton(actionFrame, "Cancel");
                            System.String buttonTitle = null;
                            if (catalogName != null)
                                buttonTitle = getSession().getMessageCatalog().@get(catalogName, _output.getBOName().getName() + ".Cancel.Title");
                            if (buttonTitle != null)
                                _cancelButton.setTitle(buttonTitle);
                            _cancelButton.addCallback(_cancelButton.getButtonActivatedNotification(), this, "cancelProcess", null);
                            actionFrame.setConstraints(_cancelButton, new GC(index, 0, 1, 1, 5, 0));
                        }

                        actionFrame.setColumnResizable(0, 1);

                        panel.setConstraints(actionFrame, new GC(1, 1, 1, 1, 6, 0));
                    }
                }
            }
            else if (_result != null)
            {
                _output = null;

                // an error occurred while running the process
                // let's notify the error

                clearFrame();

                // For errors, the widget is closed and the window unstacked or notified first. The
                // error is reported after that.
                processCloseNotification(_frame.getSession());
                
                if (isOnTop())
                {
                    // The current widget is not shared with others we close the window
                    CATDocumentManager documentManager = CATDocumentManager.getDocumentManager(_frame);
                    documentManager.unstack();
                }
                else
                    sendNotification(_processTerminated);

                // doit contenir (s'il y en a un) le numero de l'erreur + l'erreur CATIA
                CATPPRCtrlError error = new CATPPRCtrlError(null, COMPONENT_NAME, "process_error");
                // Parameter 1 is the process name (null if the id has no dot), and parameter 2 is
                // the XML description of the result.
                error.setParameter(1, getProcessName());  //"Name of the process ran"
                error.setParameter(2, _result.getXMLDescription());

                // notify the error to other listeners
                PPRProcessStepNotification notification = new PPRProcessStepNotification(this, _processKey);
                notification.setException(error);
                CATHookup.getHookup(_frame.getSession()).sendNotification(notification);

                // Listeners always receive the error. The box is shown only when displayError is
                // exactly "true".
                if (StringImpl.equals(getDisplayError(), "true"))
                {
                    CATPPRWidgetError ex = new CATPPRWidgetError(COMPONENT_NAME, "process_error");
                    ex.setParameter(1, getProcessName());  //"Name of the process ran"
                    ex.setParameter(2, _result.getXMLDescription());
                    // pop up only if specified as required
                    CATDocumentManager.getDocumentManager(_frame).errorBox(ex, COMPONENT_NAME, 2);
                }
                else
                    // don't show the error to the user the process wants to get it (but should handle this notification in the future)
                    _trace.println("RunPPRProcessController.buildResultPanel An error occurred. It's up to the listeners to display it!");
            }
        }


        /// <summary>
        /// Gets the name of the process in the process id
        /// </summary>
        private System.String getProcessName()
        {
            System.String result = null;

            if (_processID != null)
            {
                // "PPRBSF.RunBSFProcess" gives "RunBSFProcess". An id without a dot gives null.
                int i = _processID.LastIndexOf(".");
                if (i != -1)
                    result = _processID.Substring(i + 1);
            }

            return result;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void clearFrame()
        {
            unregisterCurrentWidget();
            removeCallBackButtons();


            // Only the children are destroyed; _frame itself is kept for the next step.
            java.util.Enumeration childs = _frame.getChildren();
            if (childs != null)
            {
                while (childs.hasMoreElements())
                {
                    CATDialog child = (CATDialog)childs.nextElement();
                    child.requestDestruction();
                }
            }
        }

        /// <summary>
        /// Parameters of the fram are read to create the table of variables
        /// and then to run the knowledge ware process
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual java.util.Hashtable extractParametersFromFrame(CATDialog frame, java.util.Hashtable _variables)
        {
            // Values from every nested frame and user dialog are collected into one table. A later
            // control with the same name overwrites an earlier one.
            if (_variables == null)
                _variables = new java.util.Hashtable();

            java.util.Enumeration childs = frame.getChildren();
            if (childs != null)
            {
                while (childs.hasMoreElements())
                {
                    CATDialog child = (CATDialog)childs.nextElement();

                    _trace.println("child name=" + child.getName());

                    if (child is CATFrame)
                        _variables = extractParametersFromFrame((CATFrame)child, _variables);
                    else if (child is CATUserDialog)
                        _variables = extractParametersFromFrame((CATUserDialog)child, _variables);
                    else if (child is CATTextField)
                    {
                        _trace.println(" value="+((CATTextField)child).getText());

                        // A text field named "processID" is stored under "_processUID" instead of
                        // its own name.
                        if (StringImpl.equals(child.getName(), "processID"))
                            _variables.put("_processUID", ((CATTextField)child).getText());
                        else
                            _variables.put(child.getName(), ((CATTextField)child).getText());
                    }
                    else if (child is CATComboBox)
                    {
                        _trace.println(" value=" + ((CATComboBox)child).getSelection());
                        
                        // A combo box with no selection gives "" rather than leaving the key out.
                        // Controls of other types are ignored.
                        if (((CATComboBox)child).getSelection() != null)
                            _variables.put(child.getName(), ((CATComboBox)child).getSelection());
                        else
                            _variables.put(child.getName(), "");
                    }
                }
            }

            return _variables;
        }

       


        /// <summary>
        /// Extracts URL Parameters from the current frame
        /// </summary>
        /// <param name="parameters"> the parameters to be extracted. It should be in the form: paramName1=Value1&amp;paramName2=Value2&amp;...etc... </param>
        private java.util.Hashtable extractParameters(System.String parameters, java.util.Hashtable table)
        {
            // Everything up to and including the first "?" is dropped. For example,
            // "page?a=1&b=x=y" gives a→"1" and b→"x=y"; pairs without "=" are skipped.
            int start = parameters.IndexOf("?");

            if (start != -1)
                parameters = parameters.Substring(start + 1);

            java.util.StringTokenizer stk = new java.util.StringTokenizer(parameters, "&");
            while (stk.hasMoreTokens())
            {
                System.String assignment = stk.nextToken();

                int index = assignment.IndexOf("=");
                if (index != -1)
                    table.put(assignment.Substring(0, index), assignment.Substring(index + 1));
            }

            return table;
        }

        /// <summary>
        /// Gets the current user context
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual BOProcessContext getUserContext()
        {
            // The context is fetched once. The stream renderer is set on the process manager
            // before the first fetch.
            if (_userContext == null)
            {
                // permet de rendre les outputs dans MS-OFFICE
                com.quavanex.corefoundation.ProcessManager mng = com.quavanex.corefoundation.ProcessManager.getProcessManager();
                mng.setInputStreamRenderer("com.quavanex.PPRProcess.utils.PPRProcessStreamAccess");

                _userContext = mng.getProcessUserContext();
            }

            return _userContext;
        }

        static RunPPRProcessControler()
        {
            _trace = CATTrace.getTrace(COMPONENT_NAME);
            _processTerminated = new CATNotification("PPRProcessTerminated");
        }

        /// <summary>
        /// Runs the process with the inputs left by RunProcessService (else the parameters) and shows its first step.
        /// The step notifications carry the key RunProcessService listens to, else the process id
        /// </summary>
        public virtual void start(CATDialog iSource)
        {
            // Both session properties are removed as they are read, so they apply to one start
            // only. A later start falls back to _processID and _paramList.
            _processKey = (System.String)getSession().removeProperty("PPRProcessStepNotification.Key");
            if (_processKey == null)
                _processKey = _processID;

            java.util.Hashtable inputs = (java.util.Hashtable)getSession().removeProperty("InitProcessInputs");
            if (inputs == null)
                inputs = _paramList;

            BOProcessContext context = getUserContext();
            // i_processID is kept for the Next, Back and Cancel handlers, which therefore need
            // start to have run.
            i_processID = context.initProcess(new com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid(null, _processID), null);
            _trace.println("start processUid=" + i_processID + " key=" + _processKey);

            buildResultPanel(context, context.run(i_processID, inputs));
        }

        /// <summary>
        /// Next: the fields of the step go to the process, which goes on
        /// </summary>
        public virtual void okProcess(CATDialog iSource, CATNotification iNotification, System.Object iData)
        {
            // Fields are read from the whole frame, which includes the renderer's controls for the
            // step.
            java.util.Hashtable variables = extractParametersFromFrame(_frame, null);
            buildResultPanel(getUserContext(), getUserContext().setNextStep(i_processID, variables));
        }

        public virtual void backProcess(CATDialog iSource, CATNotification iNotification, System.Object iData)
        {
            buildResultPanel(getUserContext(), getUserContext().setPreviousStep(i_processID));
        }

        public virtual void cancelProcess(CATDialog iSource, CATNotification iNotification, System.Object iData)
        {
            buildResultPanel(getUserContext(), getUserContext().setFinished(i_processID));
        }

        /// <summary>
        /// The widget shown by the step closed itself: it is released
        /// </summary>
        public virtual void onWidgetClose(CATDialog iSource, CATNotification iNotification, System.Object iData)
        {
            // The callback is removed through the notification that fired. Clearing _currentWidget
            // stops unregisterCurrentWidget from closing the widget again.
            CATHookup.getHookup(_frame.getSession()).removeCallback(iNotification, this, "onWidgetClose", null);
            _currentWidget = null;
        }
    }
}
