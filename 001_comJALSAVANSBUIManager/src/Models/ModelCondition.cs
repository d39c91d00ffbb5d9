/*
 * A bindable condition row that holds a chosen column name, a compare method and a free text, and
 * each of its setters raises a property-change notice. Create builds a row from two option lists
 * and preselects the first entry of any list that is non-empty. It also wires the row's cmdRemove
 * command so that running it takes the row out of the given ItemsControl's Items.
 */
using System.Linq;
using System.Windows.Controls;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.SB.UI.Manager.Models
{
	public class ModelCondition : ModelBase
	{
		public CommandBase cmdRemove { get; set; }

		#region [ Variables ]

		/// <summary>
		/// Backing store for the three bound values, so the setters can assign a value and then
		/// raise the notice.
		/// </summary>
		private struct Variables
		{
			internal ItemPairs IpColumnName;
			internal ItemPairs IpCompareMethod;
			internal string Text;
		}

		private Variables variables = new Variables();

		public ItemPairs IpColumnName
		{
			get
			{
				return variables.IpColumnName;
			}
			set
			{
				variables.IpColumnName = value;
				NotifyPropertyChanged("IpColumnName");
			}
		}

		public ItemPairs IpCompareMethod
		{
			get
			{
				return variables.IpCompareMethod;
			}
			set
			{
				variables.IpCompareMethod = value;
				NotifyPropertyChanged("IpCompareMethod");
			}
		}

		public string Text
		{
			get
			{
				return variables.Text;
			}
			set
			{
				variables.Text = value;
				NotifyPropertyChanged("Text");
			}
		}
		#endregion

		public IpList IpColumnNames { get; set; }

		public IpList IpCompareMethods { get; set; }
	
		public ModelCondition()
		{
			cmdRemove = new CommandBase(this, "cmdRemove");
		}

		public static ModelCondition Create(ItemsControl icCondition, IpList IpColumnNames, IpList IpCompareMethods)
		{
			var modelCondition = new ModelCondition() { IpColumnNames = IpColumnNames, IpCompareMethods = IpCompareMethods};
			// The handler captures both icCondition and the new row, so removal only works after
			// the caller has added this row to that ItemsControl.
			modelCondition.ExecuteCommand += (ModelBase model, CommandBase n_cb, object n_parameter) =>
			{
				if (n_cb.Name.Equals("cmdRemove"))
				{
					icCondition.Items.Remove(modelCondition);
				}
			};

			// A null or empty list leaves the matching selection unset.
			if (IpColumnNames != null && IpColumnNames.Count > 0)
			{
				modelCondition.IpColumnName = IpColumnNames.ElementAt(0);
			}
			if (IpCompareMethods != null && IpCompareMethods.Count > 0)
			{
				modelCondition.IpCompareMethod = IpCompareMethods.ElementAt(0);
			}

			return modelCondition;
		}
	}
}
