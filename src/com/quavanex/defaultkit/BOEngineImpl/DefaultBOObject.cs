/*
 * Abstract base for business objects, holding a name, a uid, an XML prototype, a context,
 * attribute values and per-context parent uids. Attribute values are keyed by the uid's
 * getAsString text, so any two uids with the same text address one value, and getAttributesUid
 * rebuilds uids from that text alone. setFather records a parent uid per context uid string and
 * getFather reads it back, throwing when none is recorded. The prototype can be set only once
 * through setDescription, and getDescription throws until then. Subclasses supply newInstance.
 */
using System;
namespace com.quavanex.defaultkit.BOEngineImpl
{
    using System;

    [com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/BOInterfaces/BODataInterfaces/BOObject;")]
    public abstract class DefaultBOObject : com.quavanex.BOInterfaces.BODataInterfaces.BOObject
    {
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public System.String bo_name;
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid bo_uid;
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public com.quavanex.catjsystem.CATXMLNode _prototype;
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext _context;
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public java.util.Hashtable attributes_definition;
        /// <summary>
        /// Maps attribute uid text to its value; created on the first accepted setAttributeValue
        /// and never shrunk by the code here.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public java.util.Hashtable attributes_values;
        /// <summary>
        /// When non-zero, getBOuid returns a derived uid ending in "/" plus this number instead of
        /// bo_uid.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public int instanciate;
        /// <summary>
        /// Maps a context uid's text to this object's parent uid in that context.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public java.util.Hashtable father_context;
        /// <summary>
        /// Set from the system property only in the two-argument constructor; objects built with no
        /// arguments never trace.
        /// </summary>
        private bool BPTrace = false;
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public abstract com.quavanex.BOInterfaces.BODataInterfaces.BOObject newInstance(com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx, com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uid, System.String name);
        /// <summary>
        /// bo_name and bo_uid stay null here, so getBOuid returns null and getDescription throws
        /// until they are assigned.
        /// </summary>
        public DefaultBOObject()
        {
            _prototype = null;
            attributes_definition = null;
            attributes_values = null;
            instanciate = 0;
            father_context = null;
        }

        public DefaultBOObject(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid b_uid, System.String b_name)
        {
            _prototype = null;
            attributes_definition = null;
            attributes_values = null;
            instanciate = 0;
            father_context = null;
            bo_name = b_name;
            bo_uid = b_uid;
            // Boolean.valueOf gives true only for the text "true", ignoring case; any other value
            // turns tracing off.
            System.String v = global::java.lang.System.getProperty("BPTrace");
            if (v != null)
            {
                BPTrace = global::java.lang.Boolean.valueOf(v).booleanValue();
            }
        }

        public virtual com.quavanex.catjsystem.CATXMLNode getPrototype()
        {
            return _prototype;
        }

        public virtual void setFather(com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx, com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uuid)
        {
            // Tracing happens before the null check, so a call with a null context is still
            // logged.
            showTrace("^^^^^^^^^^^^ setFather ctx=" + ctx);
            showTrace("^^^^^^^^^^^^ setFather ctx.getBOuid()=" + (ctx != null ? ctx.getBOuid() : null));
            // A context without a uid is ignored, leaving any recorded parents unchanged.
            if (ctx != null && ctx.getBOuid() != null)
            {
                showTrace("^^^^^^^^^^^^ setFather uuid=" + uuid);
                // A null uuid clears the parent for this context; for example setFather(ctxA, u1)
                // then getFather(ctxA) returns u1, while a following setFather(ctxA, null) makes
                // getFather(ctxA) throw.
                if (uuid != null)
                {
                    if (father_context == null)
                        father_context = new java.util.Hashtable(1);
                    // Keyed by text, so contexts whose uids print the same share one parent entry.
                    father_context.put(ctx.getBOuid().getAsString(), uuid);
                }
                else
                {
                    if (father_context != null)
                    {
                        father_context.remove(ctx.getBOuid().getAsString());
                    }
                }
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public virtual com.quavanex.BOInterfaces.BODataInterfaces.BOAttributeDefinition getAttributeDefinition(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uuid)
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public virtual com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid[] getAttributesUid(com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx)
        {
            // Throws until the first value is stored; since nothing removes values, the array is
            // never empty after that.
            if (attributes_values == null)
                throw new com.quavanex.BOInterfaces.exception.BOException("No attribute");
            int i_size = attributes_values.size();
            com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid[] tab_uids = new com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid[i_size];
            int ind = 0;
            java.util.Enumeration enumeration = attributes_values.keys();
            while (enumeration.hasMoreElements())
            {
                // Each key was stored as uid text, so the cast holds; the rebuilt uid carries an
                // empty source name and only that text.
                tab_uids[ind] = new com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid("", (System.String)enumeration.nextElement());
                ind++;
            }//fin du while
            return tab_uids;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public virtual System.Object getAttributeValue(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uuid)
        {
            System.String name_att = (uuid == null) ? null : uuid.getAsString();
            // A null uid, a uid with null text, or no stored values all yield null.
            if ((name_att == null) || (attributes_values == null))
                return null;
            return attributes_values.get(name_att);
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public virtual System.Object getAttributeIndexedValue(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uuid, int ind)
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public virtual void setAttributeValue(com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx, com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uuid, System.Object val)
        {
            System.String name_att = (uuid == null) ? null : uuid.getAsString();
            showTrace("^^^^^^^^^^^^ setAttributeValue " + name_att + " valeur=" + val);
            // A null value is neither stored nor used to remove, so setting "price" to 5 and then
            // to null leaves 5 in place.
            if ((name_att != null) && (val != null))
            {
                if (attributes_values == null)
                    attributes_values = new java.util.Hashtable();
                // A later put with the same text replaces the earlier value.
                attributes_values.put(name_att, val);
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public virtual com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid getFather(com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx)
        {
            showTrace("^^^^^^^^^^^^ getFather father_context=" + father_context);
            if (father_context == null)
                throw new com.quavanex.BOInterfaces.exception.BOException("Father is null");
            // The context and its uid must be non-null here, unlike setFather, which tolerates
            // both being null.
            com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid father = (com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid)father_context.get(ctx.getBOuid().getAsString());
            // No parent was recorded for this particular context.
            if (father == null)
                throw new com.quavanex.BOInterfaces.exception.BOException("Father is null");
            return father;
        }

        public virtual com.quavanex.BOInterfaces.BODataInterfaces.type.BOName getBOName()
        {
            // A new name wrapper is built on every call, so callers get distinct objects for the
            // same name.
            return new BOEngineImpl.DefaultBOName(bo_name);
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public virtual System.String[] getAllMaskName(com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx)
        {
            return null;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public virtual com.quavanex.BOInterfaces.BODataInterfaces.BOForm getMask(com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx, System.String maskname)
        {
            return null;
        }

        public virtual com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid getBOuid()
        {
            if (instanciate != 0)
                return new com.quavanex.defaultkit.BOEngineImpl.type.StringBOuid(bo_uid.getSourceName(), "" + bo_uid.getAsString() + "/" + instanciate);
            return bo_uid;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void setDescription(com.quavanex.catjsystem.CATXMLNode xml_def)
        {
            // Once a non-null prototype is stored it cannot be replaced; passing null while empty
            // keeps it empty, so a later call is still accepted.
            if (_prototype != null)
                throw new com.quavanex.BOInterfaces.exception.BOException("Impossible to overwrite a prototype");
            _prototype = xml_def;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;com/quavanex/BOInterfaces/exception/BOException;")]
        public virtual com.quavanex.catjsystem.CATXMLNode getDescription()
        {
            // The uid is checked before the prototype, so an object without a uid reports that
            // first even when no prototype is set.
            if (bo_uid == null)
                throw new com.quavanex.BOInterfaces.exception.BOException("Impossible to get description. _uid is nul");
            if (_prototype == null)
                throw new com.quavanex.BOInterfaces.exception.BOException("Prototype is null");
            return _prototype;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void setContext(com.quavanex.BOInterfaces.BODataInterfaces.context.BOUserExeContext ctx)
        {
            _context = ctx;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual System.String getAttributeValue(com.quavanex.catjsystem.CATXMLNode _node, System.String _name)
        {
            // This overload reads an XML attribute, unlike the BOuid overload above, which reads
            // stored attribute values.
            return com.quavanex.defaultkit.BOEngineImpl.util.XMLManipulator.getAttributeValue(_node, _name);
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual com.quavanex.catjsystem.CATXMLNode getChildNode(com.quavanex.catjsystem.CATXMLNode elt, System.String _name)
        {
            return com.quavanex.defaultkit.BOEngineImpl.util.XMLManipulator.getChildNode(elt, _name);
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual com.quavanex.catjsystem.CATXMLNode[] getElements(com.quavanex.catjsystem.CATXMLNode definition, System.String _tag)
        {
            return com.quavanex.defaultkit.BOEngineImpl.util.XMLManipulator.getElements(definition, _tag);
        }

        private void showTrace(System.String traceMessage)
        {
            if (BPTrace)
            {
                // Each trace calls getBOuid and getBOName, so with a non-zero instanciate the
                // printed ID carries the "/" suffix.
                global::java.lang.System.@out.println("[Start] #DefaultBOObject# ID=" + getBOuid() + " NAME=" + getBOName());
                global::java.lang.System.@out.println(traceMessage);
                global::java.lang.System.@out.println("[END] #DefaultBOObject#");
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions(
            "1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
            // Shallow copy: the clone shares the attribute and parent tables and the prototype
            // with this object.
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString()
        {
            return global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
