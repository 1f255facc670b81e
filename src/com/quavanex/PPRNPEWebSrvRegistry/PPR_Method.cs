/*
 * Holds one method's name, id, alias and description. When it is built with the six-argument
 * constructor, it also holds a single input's name and type, and monoarg is set. ToString prints
 * name, id and alias, and adds the input when monoarg is true; description is stored but never
 * printed.
 */
namespace com.quavanex.PPRNPEWebSrvRegistry
{
	using com.ms.vjsharp.lang;
	using PPRNBregistry.action;
	using PPRNBregistry.action.interfaces;
	using com.ms.vjsharp.cor;
	using System.Runtime.CompilerServices;

	public class PPR_Method
	{
		public string name;
		public string id;
		public string alias;
		public string description;
		public bool monoarg;
		public string inputname;
		public string inputtype;

		public PPR_Method(string name, string id, string alias, string description)
		{
			this.inputtype = null;
			this.inputname = null;
			monoarg = false;
			this.description = null;
			this.alias = null;
			this.id = null;
			this.name = null;
			this.name = name;
			this.id = id;
			this.alias = alias;
			this.description = description;
		}

		public PPR_Method(string name, string id, string alias, string description, string inputname, string inputtype)
			: this(name, id, alias, description)
		{
			// The four-argument constructor leaves monoarg false and both input fields null; only
			// this constructor sets them.
			monoarg = true;
			this.inputname = inputname;
			this.inputtype = inputtype;
		}

		public override string ToString()
		{
			if (!monoarg)
				return new java.lang.StringBuffer().append("PPR_Method[ ")
                    .append(name).append(" , ")
					.append(id).append(" , ")
					.append(alias)
					.append("]")
					.ToString();
			else
				return new java.lang.StringBuffer().append("PPR_Method[ monoarg ")
					.append(name).append(" , ")
					.append(id).append(" , ")
					.append(alias).append(" / ")
                    .append(inputname).append(" - ")
					.append(inputtype)
					.append("]")
					.ToString();
		}
	}
}
