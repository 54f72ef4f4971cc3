/*
 * Turns the integer status and activity ids of CommonHardCodeFunctions into display names.
 * Bindings reach it through Convert, and code calls Name directly, as the workflow control does.
 * Ids without a name fall back to their digits.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using CHF = Common.CommonHardCodeFunctions;

namespace Common.CustomControls
{
    /// <summary>Shows a workflow status or activity id by its name.</summary>
    public class PropertyNameConverter : IValueConverter
    {
        /// <summary>
        /// Statuses and activities share this one table, so every id in it must stay distinct; a
        /// duplicate key makes the initializer throw when the class is first used.
        /// </summary>
        static readonly Dictionary<int, string> Names = new Dictionary<int, string>
        {
            { CHF.GetOpenStatus(), "Open" }, { CHF.GetPendingStatus(), "Pending" }, { CHF.GetForwardStatus(), "Forwarded" },
            { CHF.GetApproveStatus(), "Approved" }, { CHF.GetRevertStatus(), "Reverted" }, { CHF.GetRejectStatus(), "Rejected" },
            { CHF.GetHoldStatus(), "On hold" }, { CHF.GetReleaseStatus(), "Released" }, { CHF.GetRevertPendingStatus(), "Reverted, pending" },
            { CHF.GetAcceptActivityId(), "Accept" }, { CHF.GetSubmitActivityId(), "Submit" }, { CHF.GetEditActivityId(), "Edit" },
            { CHF.GetPendingActivityId(), "Pending" }, { CHF.GetReleaseActivityId(), "Release" }, { CHF.GetChangeStatusActivityId(), "Change status" },
        };

        public static string Name(int id)
        {
            string name;
            // An unknown id such as 99 shows as "99" instead of failing.
            return Names.TryGetValue(id, out name) ? name : id.ToString();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) { return value is int ? Name((int)value) : value; }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { throw new NotSupportedException(); }
    }
}
