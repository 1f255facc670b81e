using System;
namespace com.quavanex.defaultkit.BOEngineImpl
{
    using System;

    /// <summary>
    /// A process as a business object: its prototype is the process description
    /// and its attributes are the output parameters computed when it finishes.
    /// </summary>
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/BOObject;")]
    public class DefaultBOProcessV11 : BOEngineImpl.DefaultBOObject
    {
        public DefaultBOProcessV11(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uid, System.String name) : base(uid, name)
        {
        }

        /// <summary>
        /// The output values of the process by name (null when none was computed)
        /// </summary>
        public virtual java.util.Hashtable getOutputValues()
        {
            // Returns the object's own table rather than a copy, so changes made by the caller
            // show up in this process.
            return attributes_values;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public override com.quavanex.BOInterfaces.BODataInterfaces.BOObject newInstance(com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx, com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uid, System.String name)
        {
            // The new process shares this object's prototype reference and gets the given context;
            // uid and name come from the caller.
            DefaultBOProcessV11 process = new DefaultBOProcessV11(uid, name);
            process._prototype = _prototype;
            process.setContext(ctx);
            return process;
        }
    }
}
