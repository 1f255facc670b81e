/*
 * Describes one process as an action entry for the registry: its name, id, alias and description,
 * and for a monostep process a step name with one input's name and type. It is built either from
 * values or from a PPR_Process DOM element. toXML writes it in the same element form that the node
 * constructor reads, which is how PPRProcessDataRegAccess saves and reloads it.
 */
namespace com.quavanex.PPRNPEWebSrvRegistry
{
	using com.ms.vjsharp.lang;
	using PPRNBregistry.action;
	using PPRNBregistry.action.interfaces;
	using org.w3c.dom;
	using com.ms.vjsharp.cor;
	using System.Runtime.CompilerServices;
	using System.Security;

	/// <summary>
	/// Implements ActionRepIF, so PPRProcessServices.getActionsOn can cast stored entries to it.
	/// </summary>
	[JavaInterfaces("1;com/quavanex/PPRNBregistry/action/interfaces/ActionRepIF;")]
	public class PPR_Process : ActionRepIF
	{
		public string name;
		public string id;
		public string alias;
		public string description;
		/// <summary>
		/// True when stepname, inputname and inputtype were given or read; otherwise those three
		/// fields stay null.
		/// </summary>
		public bool monostep;
		public string stepname;
		public string inputname;
		public string inputtype;

		public PPR_Process(string name, string id, string alias, string description)
		{
			this.inputtype = null;
			this.inputname = null;
			this.stepname = null;
			monostep = false;
			this.description = null;
			this.alias = null;
			this.id = null;
			this.name = null;
			this.name = name;
			this.id = id;
			this.alias = alias;
			this.description = description;
		}

		public PPR_Process(string name, string id, string alias, string description, string stepname, string inputname, string inputtype)
			: this(name, id, alias, description)
		{
			// The four-argument constructor runs first and sets the common fields; this one adds
			// the step data.
			monostep = true;
			this.stepname = stepname;
			this.inputname = inputname;
			this.inputtype = inputtype;
		}

		/// <summary>
		/// DOM getAttribute returns "" for a missing attribute, so a field read from a node is
		/// empty rather than null.
		/// </summary>
		public PPR_Process(Node node)
		{
			this.inputtype = null;
			this.inputname = null;
			this.stepname = null;
			monostep = false;
			this.description = null;
			this.alias = null;
			this.id = null;
			this.name = null;

			// A node with any other name leaves every field null and monostep false.
			if (StringImpl.equals(node.getNodeName(), "PPR_Process"))
			{
				name = ((Element) node).getAttribute("name");
				id = ((Element) node).getAttribute("id");
				alias = ((Element) node).getAttribute("alias");
				description = ((Element) node).getAttribute("description");
				var nl = node.getChildNodes();

				for (var i = 0; nl != null && i < nl.getLength(); i++)
				{
					var child = nl.item(i);
					// Every monostep child is read, so when there are several, the last one's
					// attributes are the ones kept.
					if (!StringImpl.equals(child.getNodeName(), "monostep"))
						continue;
					monostep = true;
					stepname = ((Element) child).getAttribute("stepname");
					inputname = ((Element) child).getAttribute("inputname");
					inputtype = ((Element) child).getAttribute("inputtype");
				}
			}
		}

		public virtual string toXML()
		{
			var xml = new java.lang.StringBuffer();
			// Each value is escaped so that quotes, ampersands and angle brackets can't break the
			// attribute markup.
			xml.append(new java.lang.StringBuffer().append("<PPR_Process name=\"").append(SecurityElement.Escape(name))
				.append("\" id=\"").append(SecurityElement.Escape(id)).append("\" alias=\"").append(SecurityElement.Escape(alias)).append("\" description=\"")
				.append(SecurityElement.Escape(description)).append("\" >\n")
				.ToString());

			// The monostep element is written only when monostep is true, which is the same
			// element the node constructor sets monostep from.
			if (monostep)
			{
				xml.append(new java.lang.StringBuffer().append("<monostep stepname=\"").append(SecurityElement.Escape(stepname))
					.append("\" inputname=\"").append(SecurityElement.Escape(inputname)).append("\" inputtype=\"").append(SecurityElement.Escape(inputtype))
					.append("\" >\n")
					.ToString());
				xml.append("</monostep>\n");
			}

			xml.append("</PPR_Process>\n");
			return xml.ToString();
		}

		public override string ToString()
		{
			if (!monostep)
				return new java.lang.StringBuffer().append("PPR_Process[ ")
					.append(name).append(" , ")
					.append(id).append(" , ")
					.append(alias)
					.append("]")
					.ToString();
			else
				return new java.lang.StringBuffer().append("PPR_Process[ monostep ")
                    .append(name).append(" , ")
					.append(id).append(" , ")
					.append(alias).append(" / ")
					.append(stepname).append(" - ")
					.append(inputname).append(" - ")
					.append(inputtype)
					.append("]")
					.ToString();
		}

		public virtual string getID()
		{
			return id;
		}

		public virtual string getAlias()
		{
			return alias;
		}

		/// <summary>
		/// Every process reports the same path, "Local".
		/// </summary>
		public virtual string getPath()
		{
			return "Local";
		}

		public virtual string getIcon()
		{
			return null;
		}

		/// <summary>
		/// These three flags are constants: every process is reported disabled, left off the
		/// toolbar and offered in the context menu.
		/// </summary>
		public virtual bool isEnabled()
		{
			return false;
		}

		public virtual bool addInToolBar()
		{
			return false;
		}

		public virtual bool addInCtxMenu()
		{
			return true;
		}
	}
}
