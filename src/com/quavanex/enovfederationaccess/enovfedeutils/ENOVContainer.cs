/*
 * Holds an ordered list of objects in an array that grows in steps of 500 slots, and walks that
 * list as a java.util.Enumeration through a cursor. Elements can come from an object array or from
 * a DOM NodeList, where each node becomes an ENOVMap of names to text values. nbElements counts
 * the filled slots at the front of the array. index is the cursor, starting at -1 so the first
 * nextElement returns slot 0. get, setPosition and getValue can move the cursor, so lookups and
 * enumeration share that state.
 */
using com.ms.vjsharp.cor;
using System;
using com.ms.vjsharp.lang;

namespace com.quavanex.enovfederationaccess.enovfedeutils
{
	[JavaInterfaces("1;java/util/Enumeration;")]
	public class ENOVContainer:Object, java.util.Enumeration
	{
		public ENOVContainer()
		{
			
			
			// Starts with 500 empty slots, and size() stays 0 until add is called.
			this.mainContainer = new System.Object[buffer];
			nbElements = 0;
			index = - 1;
		}
		
		public ENOVContainer(org.w3c.dom.NodeList list)
		{
			
			nbElements = 0;
			index = - 1;
			// setElements fills a 500-slot array that grows as needed. trimToSize then shrinks it
			// to exactly the number of maps kept, or back to 500 slots if none were kept.
			setElements(list);
			trimToSize();
		}
		
		public ENOVContainer(System.Object[] obj)
		{
			
			nbElements = obj.Length;
			index = - 1;
			setElements(obj);
			trimToSize();
		}
		
		public virtual void  trimToSize()
		{
			System.Object[] obj;
			int countA;
			int countB;
			
			if (nbElements > 0)
			{
				obj = new System.Object[nbElements];
				
				countA = 0;
				
				// Copies the non-null slots, in order, into an array of exactly nbElements. After
				// this the container is full, so the next add grows it by another 500 slots.
				for (countB = 0; countB < mainContainer.Length; countB++)
				{
					if ((mainContainer[countB] != null))
					{
						obj[countA] = mainContainer[countB];
						countA++;
					}
				}
				
				this.mainContainer = new System.Object[nbElements];
				System.Array.Copy(obj, 0, mainContainer, 0, nbElements);
			}
			else
			{
				// With nothing stored, the array goes back to the default 500 slots.
				this.mainContainer = new System.Object[buffer];
			}
		}
		
		public virtual void  add(System.Object o)
		{
			// When every slot is used, a new array of nbElements + 500 is made and the old
			// elements plus o are copied in. For example, adding a 501st element gives a 1000-slot
			// array with 501 slots filled.
			if (nbElements == mainContainer.Length)
			{
				System.Object[] tmp = new System.Object[nbElements + buffer];
				System.Array.Copy(mainContainer, 0, tmp, 0, nbElements);
				tmp[nbElements] = o;
				
				this.mainContainer = new System.Object[nbElements + buffer];
				System.Array.Copy(tmp, 0, mainContainer, 0, nbElements + 1);
			}
			else
			{
				mainContainer[nbElements] = o;
			}
			
			nbElements++;
		}
		
		public virtual void  addElement(System.Object o)
		{
			add(o);
		}
		
		public virtual void  clear()
		{
			this.mainContainer = new System.Object[buffer];
			nbElements = 0;
			index = - 1;
		}
		
		public virtual void  setElements(org.w3c.dom.NodeList list)
		{
			this.mainContainer = new System.Object[buffer];
			nbElements = 0;
			for (int i = 0; i < list.getLength(); i++)
			{
				ENOVMap _map = new ENOVMap();
				org.w3c.dom.Node node = list.item(i);
				org.w3c.dom.NodeList nl = node.getChildNodes();
				
				// Each node becomes one ENOVMap. A text child is stored under the node's own name,
				// and an element child whose first child is text is stored under that child's
				// name.
				for (int j = 0; j < nl.getLength(); j++)
				{
					org.w3c.dom.Node sub_node = nl.item(j);
					// Case : <obj>Value</obj>
					if (sub_node.getNodeType() == org.w3c.dom.Node.TEXT_NODE)
						_map.put(node.getNodeName(), sub_node.getNodeValue());
					// Case : <obj attr="value">Value</obj>
					else if (sub_node.getFirstChild() != null && sub_node.getFirstChild().getNodeType() == org.w3c.dom.Node.TEXT_NODE)
						_map.put(sub_node.getNodeName(), sub_node.getFirstChild().getNodeValue());
				}
				// if we obtained some elements (removing Natures and Locations nodes...) we add it to the vector
				if (!_map.isEmpty())
				{
					// Nodes that yielded no text entries are skipped, so size() can be smaller
					// than list.getLength().
					add(_map);
				}
			}
		}
		
		public virtual void  setElements(System.Object[] obj)
		{
			
			// Leaves 500 spare slots after the copied items, so the next 500 adds need no growth.
			this.mainContainer = new System.Object[obj.Length + buffer];
			System.Array.Copy(obj, 0, mainContainer, 0, obj.Length);
			nbElements = obj.Length;
		}
		
		public virtual bool hasMoreElements()
		{
			// index is the last position returned, so index + 1 < nbElements means another element
			// is waiting.
			if (index + 1 < nbElements)
				return true;
			else
				return false;
		}
		
		[JavaThrownExceptions("1;java/util/NoSuchElementException;")]
		public virtual System.Object nextElement()
		{
			if (hasMoreElements())
			{
				index++;
				return mainContainer[index];
			}
			else
				throw new java.util.NoSuchElementException("No more elements");
		}
		
		public virtual System.Object currentElement()
		{
			// Reads the slot at the cursor without moving it. Before the first nextElement,
			// setPosition or moving get, the cursor is -1 and the array access throws.
			return mainContainer[index];
		}
		
		public virtual int getPosition()
		{
			return index;
		}
		
		[JavaThrownExceptions("1;java/lang/IndexOutOfBoundsException;")]
		public virtual void  setPosition(int i)
		{
			if (i < nbElements)
				index = i;
			else
				throw new java.lang.IndexOutOfBoundsException("Invalid index : " + i);
		}
		
		public virtual void  reset()
		{
			index = - 1;
		}
		
		[JavaThrownExceptions("1;java/lang/IndexOutOfBoundsException;")]
		public virtual System.Object get(int i)
		{
			// Reading by index leaves the cursor alone. get(i, true) moves it to i, so the next
			// nextElement returns the element at i + 1.
			return get(i, false);
		}
		
		[JavaThrownExceptions("1;java/lang/IndexOutOfBoundsException;")]
		public virtual System.Object get(int i, bool move)
		{
			if (i < mainContainer.Length && i >= 0)
			{
				if (move)
					index = i;
				return mainContainer[i];
			}
			else
				throw new java.lang.IndexOutOfBoundsException("Invalid index : " + i);
		}
		
		[JavaThrownExceptions("1;java/lang/IndexOutOfBoundsException;")]
		public virtual System.Object elementAt(int i)
		{
			return get(i, false);
		}
		
		[JavaThrownExceptions("1;java/lang/IndexOutOfBoundsException;")]
		public virtual int indexOf(System.Object o, int limit)
		{
			if (limit < 0 || limit > mainContainer.Length)
				throw new java.lang.IndexOutOfBoundsException("Invalid index : " + limit);
			
			// The search starts at position limit and stops at size(). A result of -1 means no
			// element from limit on equals o.
			for (int i = limit; i < nbElements; i++)
			{
				if (mainContainer[i].Equals(o))
					return i;
			}
			return - 1;
		}
		
		[JavaThrownExceptions("2;java/lang/IndexOutOfBoundsException;java/io/InvalidClassException;")]
		public virtual System.Object getValue(int i, System.Object key, bool move)
		{
			if (i < nbElements && i >= 0)
			{
				if (move)
					index = i;
				// Only ENOVMap elements can be read by key. The result is whatever the map holds
				// for key, or null if the key is absent.
				if (mainContainer[i] is ENOVMap)
				{
					ENOVMap _map;
					_map = (ENOVMap) mainContainer[i];
					if (_map != null)
						return _map.get(key);
				}
				else
					throw new
					java.io.InvalidClassException("The element at position " + i + " is not an ENOVMap instance.");
			}
			throw new
			java.lang.IndexOutOfBoundsException("Invalid index : " + i);
		}
		
		public virtual int globalSize()
		{
			// Counts allocated slots, used and unused, while size() counts only stored elements.
			return mainContainer.Length;
		}
		
		public virtual int size()
		{
			return nbElements;
		}
		
		public virtual bool isFull()
		{
			if (nbElements == mainContainer.Length)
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
		
		public virtual System.Object[] toArray()
		{
			// Returns a copy of the stored elements, or null rather than an empty array when the
			// container is empty.
			if (nbElements > 0)
			{
				System.Object[] res = new System.Object[nbElements];
				System.Array.Copy(mainContainer, 0, res, 0, nbElements);
				return res;
			}
			else
				return null;
		}
		
		[JavaThrownExceptions("1;java/lang/IndexOutOfBoundsException;")]
		public virtual System.Object remove(int i)
		{
			if (i < nbElements && i >= 0)
			{
				// The count is decremented first, so nbElements - i is the number of elements
				// after i to shift left. For example, with 3 elements, removing 0 moves elements 1
				// and 2 down and clears slot 2.
				nbElements--;
				System.Object temp = mainContainer[i];
				System.Array.Copy(mainContainer, i + 1, mainContainer, i, nbElements - i);
				mainContainer[nbElements] = null;
				return temp;
			}
			else
				throw new java.lang.IndexOutOfBoundsException("Invalid index : " + i);
		}
		
		public virtual System.Object[] removeAllInstancesOf(System.Object key)
		{
			// The result is indexed like the container. Slot i holds the value removed from the
			// map at i, or null where the element is not an ENOVMap or lacks key.
			System.Object[] res = new System.Object[nbElements];
			for (int i = 0; i < nbElements; i++)
			{
				if (mainContainer[i] is ENOVMap)
				{
					ENOVMap _map = (ENOVMap) mainContainer[i];
					if (_map.containsKey(key))
						res[i] = _map.remove(key);
				}
			}
			return res;
		}
		
		public override System.String ToString()
		{
			// Builds text such as [a, b] from each stored element's string form.
			java.lang.StringBuffer res = new java.lang.StringBuffer("[");
			
			for (int i = 0; i < nbElements; i++)
			{
				res.append(mainContainer[i]);
				if (i < nbElements - 1)
					res.append(", ");
			}
			
			res.append("]");
			return res.ToString();
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		private System.Object[] mainContainer;
		private int nbElements;
		private int index;
		/// <summary>
		/// Growth step and default capacity in slots, shared by all containers.
		/// </summary>
		private static int buffer = 500;
	}
}
