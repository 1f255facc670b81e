using com.ms.vjsharp.cor;
using System;
using com.ms.vjsharp.lang;

namespace com.quavanex.enovfederationaccess.enovfedeutils
{
	/// 
	///  The ENOVCondition class defines how objects (instances of ENOVMap class) may interact and filter them, by using some operators.
	///  It can be seen as a condition that must be true in order make a link between two objects acceptable as response from the library.
	///  It have three parameters : a name, an operator and a value.
	///  ENOVConditions are created and given as "filters" to the ENOVFedeUtils library via the query() method, they are used to select only the relevant
	///  links and return it to the query initiator (that sent the instruction to process the query to the library).
	/// 
	
	public class ENOVCondition : Object
	{
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public ENOVCondition(String name, String condition, String value) : base()
		{
			InitializeInstanceFields();
			
			this.name = name;
			// Validation runs here, so an unknown operator throws before value is set and no
			// instance is returned with a bad condition.
			setCondition(condition);
			this.value = value;
		}
		
		[JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual void  setCondition(String condition)
		{
			// The match is exact and case-sensitive, so "LIKE" or " like" is rejected. Null is
			// rejected too, since the vector holds no null.
			if (ENOVCondition.vecCondition.contains(condition))
				this.condition = condition;
			else
			{
				// On rejection the previous condition is kept unchanged.
				throw new java.lang.IllegalArgumentException("Illegal operator : " + condition);
			}
		}
		
		/// <summary>
		/// Name and value are not checked and may be null.
		/// </summary>
		public virtual void  setName(String name)
		{
			this.name = name;
		}
		
		public virtual void  setValue(String value)
		{
			this.value = value;
		}
		
		public virtual String getCondition()
		{
			return condition;
		}
		
		public virtual String getName()
		{
			return name;
		}
		
		public virtual String getValue()
		{
			return value;
		}
		
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		
		/// 
		///      * Name of the attribute that is part of the condition.
		///       
		///      * Condition used.
		///       
		///      * value to be compared to attribute with the <condition> operator.
		///       
		private String name;
		private String condition;
		private String value;
		private void  InitializeInstanceFields()
		{
			name = null;
			condition = null;
			value = null;
		}
		static ENOVCondition()
		{
			// Only these two operators are accepted. A new operator must be added here as well as
			// declared as a constant.
			vecCondition = new java.util.Vector();
			
			vecCondition.addElement(Equal);
			vecCondition.addElement(Like);
		}
		
		/// 
		///      *The vector that contains all the allowed operators for ENOVCondition.<BR>
		///      *OPERATORS :<BR>
		///      * A ENOVCondition(Name, Operator, Value) is TRUE if <BR>
		///       
		///      * Equal->"=" : Name = Value <BR>
		///      * Like->"like" : Name Like Value.
		///       
		private static java.util.Vector vecCondition;
		public const System.String Equal = "=";
		public const System.String Like = "like";
	}
}
