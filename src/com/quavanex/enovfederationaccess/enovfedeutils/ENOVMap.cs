/*
 * Maps keys to values through two parallel arrays, where the key in slot i of mainContainerA
 * belongs to the value in slot i of mainContainerB. Lookups scan the first nbElements slots one by
 * one with Equals, so each key is stored at most once and put on an existing key replaces its
 * value. Both arrays grow together by 500 slots when full, and remove compacts them to exactly the
 * number of entries left.
 */
using com.ms.vjsharp.cor;
using System;
using System.Collections;
using com.ms.vjsharp.lang;

namespace com.quavanex.enovfederationaccess.enovfedeutils
{
	/// 
	///  The ENOVMap class implements a map of objects through two arrays, storing respectively Keys and Values. <BR>
	///  Thus, you can access the value of a specific object by giving its Key. <BR>
	///  <B>A Key should be unique in the ENOVMap</B>. <BR>
	///  It's an equivalent of a java.util.Hashtable, without the hash concept.<BR>
	///  @see java.lang.Object
	/// 
	
	public class ENOVMap:Object
	{
		
		
		public ENOVMap():base()
		{
			// Both arrays keep the same length, starting at 500 slots.
			this.mainContainerA = new System.Object[buffer];
			this.mainContainerB = new System.Object[buffer];
			nbElements = 0;
		}
		
		public virtual System.Object put(System.Object key, System.Object value)
		{
			System.Object res = null;
			int index = getKeyIndex(key);
			
			// An existing key keeps its slot. Only its value changes, and the old value is
			// returned.
			if (index > - 1)
			{
				res = mainContainerB[index];
				mainContainerB[index] = value;
				return res;
			}
			
			// When full, both arrays grow to nbElements + 500 with the new pair in slot
			// nbElements. For example, the 501st pair lands in slot 500 of two 1000-slot arrays.
			if (nbElements == mainContainerA.Length)
			{
				System.Object[] tmpA;
				System.Object[] tmpB;
				
				tmpA = new System.Object[nbElements + buffer];
				System.Array.Copy(mainContainerA, 0, tmpA, 0, nbElements);
				tmpA[nbElements] = key;
				
				this.mainContainerA = new System.Object[nbElements + buffer];
				System.Array.Copy(tmpA, 0, mainContainerA, 0, nbElements + 1);
				
				tmpB = new System.Object[nbElements + buffer];
				System.Array.Copy(mainContainerB, 0, tmpB, 0, nbElements);
				tmpB[nbElements] = value;
				
				this.mainContainerB = new System.Object[nbElements + buffer];
				System.Array.Copy(tmpB, 0, mainContainerB, 0, nbElements + 1);
			}
			else
			{
				mainContainerA[nbElements] = key;
				mainContainerB[nbElements] = value;
			}
			
			nbElements++;
			
			// res is still null here, so adding a new key returns null.
			return res;
		}
		
		public virtual System.Object get(System.Object key)
		{
			int index = getKeyIndex(key);
			
			// A missing key and a key mapped to null both give null; containsKey tells the two
			// apart.
			if (index > - 1)
				return mainContainerB[index];
			else
				return null;
		}
		
		public virtual void  clear()
		{
			this.mainContainerA = new System.Object[buffer];
			this.mainContainerB = new System.Object[buffer];
			
			nbElements = 0;
		}
		
		public virtual bool containsKey(System.Object key)
		{
			if (getKeyIndex(key) > - 1)
				return true;
			else
				return false;
		}
		
		public virtual bool containsValue(System.Object value)
		{
			if (getValueIndex(value) > - 1)
				return true;
			else
				return false;
		}
		
		public virtual bool isEmpty()
		{
			if (nbElements == 0)
				return true;
			else
				return false;
		}
		
		public virtual int size()
		{
			return nbElements;
		}
		
		public virtual System.Object[] keys()
		{
			// Returns a copy of the used slots in insertion order, so changing the result leaves
			// the map unchanged.
			System.Object[] res = new System.Object[nbElements];
			System.Array.Copy(mainContainerA, 0, res, 0, nbElements);
			return res;
		}
		
		public virtual System.Object[] values()
		{
			System.Object[] res = new System.Object[nbElements];
			System.Array.Copy(mainContainerB, 0, res, 0, nbElements);
			return res;
		}
		
		public virtual System.Object remove(System.Object key)
		{
			int index = getKeyIndex(key);
			
			if (index > - 1)
			{
				System.Object value = mainContainerB[index];
				// Both slots are set to null so that trimToSize can find and drop the pair.
				mainContainerB[index] = null;
				mainContainerA[index] = null;
				nbElements--;
				trimToSize();
				return value;
			}
			return null;
		}
		
		
		public override System.String ToString()
		{
			java.lang.StringBuffer res = new java.lang.StringBuffer("{");
			
			for (int i = 0; i < nbElements; i++)
			{
				res.append(mainContainerA[i] + "=" + mainContainerB[i]);
				if (i < nbElements - 1)
					res.append(", ");
			}
			
			res.append("}");
			return res.ToString();
		}
		
		/// <summary>
		/// Compacts both arrays to exactly nbElements slots, keeping the pairs in order. For
		/// example, keys [a, b, c] with b removed become [a, c], with values [va, vc].
		/// </summary>
		private void  trimToSize()
		{
			System.Object[] tmpA;
			System.Object[] tmpB;
			int i, j, k;
			
			if (nbElements > 0)
			{
				// The old key array is kept because mainContainerA is replaced before the values
				// are copied, and values are filtered by their key's slot. A null value under a
				// non-null key is therefore kept.
				System.Object[] keysA = mainContainerA;
				tmpA = new System.Object[nbElements];
				j = 0;
				
				for (i = 0; i < mainContainerA.Length; i++)
				{
					if (mainContainerA[i] != null)
					{
						tmpA[j] = mainContainerA[i];
						j++;
					}
				}
				
				// After compacting, both arrays are exactly full, so the next put grows them.
				this.mainContainerA = new System.Object[nbElements];
				System.Array.Copy(tmpA, 0, mainContainerA, 0, nbElements);
				
				tmpB = new System.Object[nbElements];
				k = 0;
				
				for (i = 0; i < mainContainerB.Length; i++)
				{
					if (keysA[i] != null)
					{
						tmpB[k] = mainContainerB[i];
						k++;
					}
				}
				
				this.mainContainerB = new System.Object[nbElements];
				System.Array.Copy(tmpB, 0, mainContainerB, 0, nbElements);
			}
			else
			{
				// With no entries left, both arrays go back to 500 slots.
				this.mainContainerB = new System.Object[buffer];
				this.mainContainerA = new System.Object[buffer];
			}
		}
		
		private int getKeyIndex(System.Object key)
		{
			//Searching for Key
			for (int i = 0; i < nbElements; i++)
			{
				// Only the first nbElements slots are scanned, so unused null slots are never
				// compared.
				if (mainContainerA[i].Equals(key))
					return i;
			}
			return - 1;
		}
		
		private int getValueIndex(System.Object value)
		{
			//Searching for Value
			for (int i = 0; i < nbElements; i++)
			{
				// The static Equals treats two nulls as equal, so containsValue(null) finds a
				// stored null value.
				if (System.Object.Equals(mainContainerB[i], value))
					return i;
			}
			return - 1;
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		private System.Object[] mainContainerA;
		private System.Object[] mainContainerB;
		private int nbElements;
		/// <summary>
		/// Growth step and starting length for both arrays.
		/// </summary>
		private static int buffer = 500;
	}
}
