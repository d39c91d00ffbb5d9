using System.Collections.Generic;
using System.Data;
using System.Linq;
using com.JALSAVAN.SB.Biz.Com;

namespace com.JALSAVAN.SB.Biz
{
	/// <summary>
	/// 다양한 코드를 관리하는 Manager입니다.
	/// </summary>
	internal class CodeManager
	{
		/// <summary>
		/// Code 데이터 가지는 Datatable입니다.
		/// </summary>
		internal static DataTable CodeTable { get; set; }

		/// <summary>
		/// Runs once, on first use of any CodeManager member, so every lookup below depends on this
		/// single load; a failed load is not retried.
		/// </summary>
		static CodeManager()
		{
			// System 설정 Process로 부터 Code값을 읽어오고 설정합니다.
			LoadCodeTable();
		}

		/// <summary>
		/// 코드 Table을 로드합니다.
		/// </summary>
		private static void LoadCodeTable()
		{
			try
			{
				// The trailing arguments pass no ID or value; only the product code list is
				// requested.
				var returnData = ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.PRODUCT, ComHelper.REQUEST_TYPE_PRODUCT.Code.ToString(), ComHelper.REQUEST_METHOD.LIST, null, null, true, null);
				// When the server reports failure, CodeTable stays null and every list method
				// returns an empty list.
				if (returnData.ReturnCode)
				{
					using (var sr = new System.IO.StringReader(returnData.ReturnValue))
					{
						var ds = new DataSet();
						ds.ReadXml(sr);
						// Only the first table of the returned XML is kept; any further tables are
						// ignored.
						CodeTable = ds.Tables[0];
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// 코드그룹 리스트를 반환합니다.
		/// </summary>
		/// <returns>코드그룹 리스트</returns>
		internal static List<string> GetGroupList()
		{
			var groupList = new List<string>();
			// Guards the case where the static load failed or returned no data.
			if (CodeTable != null)
			{
				// Grouping keeps one entry per distinct "Group" value, so a group name appears
				// once however many codes it holds.
				var query = from row in CodeTable.AsEnumerable()
							group row by row.Field<string>("Group")
								into grp
								select new
								{
									GroupName = grp.Key
								};

				foreach (var q in query)
				{
					groupList.Add(q.GroupName);
				}
			}
			return groupList;
		}

		/// <summary>
		/// 해당하는 그룹에 대한 Action code 리스트를 반환합니다.
		/// </summary>
		/// <param name="groupName">작업이 되는 단위 개체</param>
		/// <returns>해당하는 그룹에 대한 action 코드 리스트</returns>
		internal static List<CodeItem> GetCodeList(string groupName)
		{
			var itemList = new List<CodeItem>();
			if (CodeTable != null)
			{
				var dt = CodeTable.AsEnumerable();

				// Equals is case-sensitive, and a null groupName matches no row.
				var results = dt.Where(row => row["Group"].ToString().Equals(groupName));
				foreach (var result in results)
				{
					itemList.Add(GetCodeItem(result));
				}
			}
			return itemList;
		}

		/// <summary>
		/// 코드이름 리스트를 반환합니다.
		/// </summary>
		/// <param name="groupName">작업이 되는 단위 개체</param>
		/// <returns>코드이름 리스트</returns>
		internal static List<string> GetCodeNameList(string groupName)
		{
			var itemList = new List<string>();
			if (CodeTable != null)
			{
				var dt = CodeTable.AsEnumerable();

				var results = dt.Where(row => row["Group"].ToString().Equals(groupName));
				foreach (var row in results)
				{
					itemList.Add(row["Name"].ToString());
				}
			}
			return itemList;
		}

		/// <summary>
		/// 코드값 리스트를 반환합니다.
		/// </summary>
		/// <param name="groupName">작업이 되는 단위 개체</param>
		/// <returns>코드값 리스트</returns>
		internal static List<string> GetCodeValueList(string groupName)
		{
			var itemList = new List<string>();
			if (CodeTable != null)
			{
				var dt = CodeTable.AsEnumerable();

				var results = dt.Where(row => row["Group"].ToString().Equals(groupName));
				foreach (var row in results)
				{
					itemList.Add(row["Value"].ToString());
				}
			}
			return itemList;
		}

		/// <summary>
		/// 코드이름을 반환합니다.
		/// </summary>
		/// <param name="groupName">작업이 되는 단위 개체</param>
		/// <param name="codeValue">코드값</param>
		/// <returns>코드이름</returns>
		internal static string GetCodeName(string groupName, string codeValue)
		{
			string codeName = null;
			try
			{
				var dt = CodeTable.AsEnumerable();
				// row["Value"] is compared as an object, so a match needs the column value to
				// equal the string exactly as stored.
				var results = dt.Where(row => row["Group"].ToString().Equals(groupName) && row["Value"].Equals(codeValue));
				var arr = results.ToArray();
				// No match makes arr[0] throw; the catch turns that, and a null CodeTable, into a
				// null result. With duplicates the first row wins.
				codeName = arr[0]["Name"].ToString();
			}
			catch
			{
			}
			return codeName;
		}

		/// <summary>
		/// 코드값을 반환합니다.
		/// </summary>
		/// <param name="groupName">작업이 되는 단위 개체</param>
		/// <param name="codeName">코드이름</param>
		/// <returns>코드값</returns>
		internal static string GetCodeValue(string groupName, string codeName)
		{
			string codeValue = null;
			try
			{
				var dt = CodeTable.AsEnumerable();
				// Same lookup as GetCodeName, but keyed by name; a missing match also yields null.
				var results = dt.Where(row => row["Group"].ToString().Equals(groupName) && row["Name"].Equals(codeName));
				var arr = results.ToArray();
				codeValue = arr[0]["Value"].ToString();
			}
			catch
			{
			}
			return codeValue;
		}

		#region Code Method
		/// <summary>
		/// Compare Method에 대한 Dictionery 값을 반환합니다
		/// </summary>
		/// <param name="methodCode">Compare Method</param>
		/// <returns>Compare Method Value</returns>
		internal static string GetCompareMethodString(string methodCode)
		{
			// Maps a stored comparison code to the SQL operator text used in a where clause. For
			// example, "NIC" gives "NOT IN".
			var compareOperator = string.Empty;
			switch (methodCode)
			{
				case "EQ":
					compareOperator = "=";
					break;
				case "NT":
					compareOperator = "<>";
					break;
				case "GT":
					compareOperator = ">";
					break;
				case "GE":
					compareOperator = ">=";
					break;
				case "LT":
					compareOperator = "<";
					break;
				case "LE":
					compareOperator = "<=";
					break;
				case "BT":
					compareOperator = "BETWEEN";
					break;
				case "IC":
					compareOperator = "IN";
					break;
				case "NIC":
					compareOperator = "NOT IN";
					break;
				case "LIKE":
					compareOperator = "LIKE"; ;
					break;
				case "NLIKE":
					compareOperator = "NOT LIKE";
					break;
				default:
					// An unknown or null code gives null rather than an empty string, so callers
					// must check for null.
					compareOperator = null;
					break;
			}
			return compareOperator;
		}
		#endregion
		/// <summary>
		/// 행을 값을 가지는 코드 객체를 반환합니다.
		/// </summary>
		/// <param name="row">코드 Data Row</param>
		/// <returns>코드 객체</returns>
		private static CodeItem GetCodeItem(DataRow row)
		{
			return new CodeItem()
			{
				Name = row["Name"].ToString(),
				Value = row["Value"].ToString()
			};
		}
	}

	/// <summary>
	/// 코드 객체 입니다
	/// </summary>
	internal struct CodeItem
	{
		/// <summary>
		/// 코드명
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// 코드값
		/// </summary>
		public string Value { get; set; }
	}
}
