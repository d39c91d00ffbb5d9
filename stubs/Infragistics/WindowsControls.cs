// Stand-in for the Infragistics filter condition types (Infragistics.Windows.Controls) that 012/007 use.
using System.Collections.ObjectModel;

namespace Infragistics.Windows.Controls
{
    public enum LogicalOperator { And, Or }

    /// <summary>
    /// Only Equals here, unlike the fuller Infragistics enum.
    /// </summary>
    public enum ComparisonOperator { Equals }

    public class ComparisonCondition
    {
        public ComparisonOperator Operator { get; set; }
        public object Value { get; set; }
    }

    public class ConditionGroup : Collection<ComparisonCondition>
    {
        public LogicalOperator LogicalOperator { get; set; }
    }
}
