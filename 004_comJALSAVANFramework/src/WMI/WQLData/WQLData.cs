/*
 * Holds WQL column objects in insertion order in a list, with a hashtable keyed by the upper-cased
 * name, so columns can be found by position or by name without regard to case. SetFilter narrows
 * and reorders both to a comma-separated column list.
 */
using System;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Collections;
using System.Management;
using System.Data.SqlClient;
using System.Xml.Schema;

namespace com.JALSAVAN.Framework.WMI.WQLData
{

	internal class WQLColumnCollection
	{ 
		private ArrayList m_List;
		private Hashtable m_Hash;

		public WQLColumnCollection()
		{
			m_List = new ArrayList(); 
			m_Hash = new Hashtable();

		}

		public void Add(WQLColumn col)
		{
			m_List.Add(col); 
			// Hashtable.Add throws when two columns share a name that differs only in case.
			m_Hash.Add(col.Name.ToUpper(), col);
		}

		public void Remove(WQLColumn col) 
		{ 
			m_List.Remove(col); 
			m_Hash.Remove(col.Name.ToUpper());
		}
		
		/// <summary>
		/// "*" keeps every column, while "size, name" rebuilds both stores as SIZE then NAME. A
		/// name that is not known adds a null entry, and naming a column twice throws.
		/// </summary>
		public void SetFilter(string filter)
		{
		   if(filter == "*")  return;

		   string[] sFilter = (filter.Split(new Char[] {','}));
		   
		   Hashtable hash = new Hashtable();
		   ArrayList list = new ArrayList();

		   for( int i=0; i<sFilter.Length; i++ )
		   {
				string x = sFilter[i].Trim().ToUpper();
				hash.Add(x, m_Hash[x] );
				list.Add(m_Hash[x]);
		   }

		   m_Hash = hash;
		   m_List = list;
		}

		public int Count 
		{ 
			get{ return m_List.Count; }
		}

		public WQLColumn this[string name]              
		{ 
			get{ return (WQLColumn)m_Hash[name.ToUpper()];} 
		}

		public WQLColumn this[int idx] 
		{ 
			get{ return (WQLColumn)m_List[idx];}
		}
	}
}
