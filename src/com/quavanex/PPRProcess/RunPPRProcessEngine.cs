using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BOServicesInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.type;

using com.quavanex.corefoundation.BODataInterfaces;
using com.quavanex.corefoundation.BOEngineInterfaces;

using System.Collections;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBbase.exception;


namespace com.quavanex.PPRProcess
{
	/// <summary>
	/// Runs one process by id through the user's process context and copies the finished process's
	/// output values into the caller's table.
	/// </summary>
	public class RunPPRProcessEngine
	{
		private const System.String COMPONENT_NAME = "PPRProcess";
		/// <summary>
		/// Status of a result that ran to completion; any other status is raised as a process_error
		/// carrying the result's XML description.
		/// </summary>
		private const int FINISHED = 2;
        private static CATIMonitor _trace = catjsystem.CATTrace.getMonitor(COMPONENT_NAME);
		private System.String _processID = null;

		public RunPPRProcessEngine(System.String processID)
		{
			_processID = processID;
		}


		/// <summary>
		/// Gets the name of the process in the process id
		/// </summary>
		private System.String getProcessName()
		{
			System.String result = null;

			if (_processID != null)
			{
				// The name is the text after the last dot, e.g. "a.b.Run" gives "Run"; an id
				// without a dot gives null.
				int i = _processID.LastIndexOf(".");
				if (i != -1)
					result = _processID.Substring(i + 1);
			}

			return result;
		}

		/// <summary>
		/// Gets the current user context
		/// </summary>
		private BOProcessContext getUserContext()
		{
			// permet de rendre les outputs dans MS-OFFICE
			com.quavanex.corefoundation.ProcessManager mng = com.quavanex.corefoundation.ProcessManager.getProcessManager();
			// The renderer is set before the context is fetched, so stream access by the process
			// goes through PPRProcessStreamAccess.
			mng.setInputStreamRenderer("com.quavanex.PPRProcess.utils.PPRProcessStreamAccess");

			return mng.getProcessUserContext();
		}


        /// <summary>
		/// Runs the process
		/// </summary>
		/// <param name="inputs"> a hashtable name/value of the inputs parameters </param>
		/// <param name="outputs"> a hashtable name/value of the outputs parameters (out) </param>
		/// <exception cref="SystemException">A CATPPRCtrlError error is thrown is something goes wrong during process execution</exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRCtrlError;")]
		public virtual void run(java.util.Hashtable inputs, java.util.Hashtable outputs)
		{
            _trace.traceText("RunPPRProcessEngine.run _processID" + _processID);

			// A null id makes run do nothing: outputs stay untouched and nothing is thrown.
			if (_processID != null)
			{
				try
				{
					// get the process context
					BOProcessContext context = getUserContext();
                    _trace.traceText("RunPPRProcessEngine.run context=" + context);

					BOuid processUid = new com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid(null, _processID);
                    _trace.traceText("processs UUID=" + processUid);
					
					// The uid returned by initProcess, not the requested one, is what gets run.
					processUid = context.initProcess(processUid, null);
					_trace.traceText("processs processUid=" + processUid);

					// run the process
					BOResult _result = context.run(processUid, inputs);

					if (_result.getStatus() == FINISHED)
					{
						// get the outputs of the process
						if (_result.getOutputs() is com.quavanex.defaultkit.BOEngineImpl.DefaultBOProcessV11)
						{
							com.quavanex.defaultkit.BOEngineImpl.DefaultBOProcessV11 process = (com.quavanex.defaultkit.BOEngineImpl.DefaultBOProcessV11)_result.getOutputs();
							java.util.Hashtable _outputValues = process.getOutputValues();

							if (_outputValues != null)
							{
								System.Object key = null;
								java.util.Enumeration e = _outputValues.keys();
								while (e.hasMoreElements())
								{
									key = e.nextElement();
									// put replaces any value already stored under the same key in
									// outputs.
									outputs.put(key, _outputValues.@get(key));
								}
							}
						}
					}
					else
					{
						CATPPRCtrlError error = new CATPPRCtrlError(null, COMPONENT_NAME, "process_error");
						error.setParameter(1, getProcessName());  //"Name of the process ran"
						error.setParameter(2, _result.getXMLDescription());
						throw error;
					}
				}
				catch (CATPPRCtrlError)
				{
					throw;
				}
				catch (System.Exception ex)
				{
					// Any other failure is wrapped with its cause; only the process name is set,
					// as there is no result description here.
					java.lang.Throwable t_ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					CATPPRCtrlError error = new CATPPRCtrlError(t_ex, COMPONENT_NAME, "process_error");
					error.setParameter(1, getProcessName());  //"Name of the process ran"
					throw error;
				}
			}
		}
	}
}
