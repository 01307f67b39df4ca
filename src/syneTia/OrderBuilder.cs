/*
 * Collects ORDER BY terms in the order they are added and joins them with commas into one clause;
 * Clear empties the list so the builder can be reused.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace syneTia
{
    //排序构造器
    [ComVisible(false)]
    public class OrderBuilder
    {
        private readonly List<string> _subList = new List<string>();
        public void And(string subOrderString)
        {
            _subList.Add(subOrderString);
        }
        public void And(string fieldName, bool mysqlChineseOrder)
        {
            And(fieldName, "", mysqlChineseOrder);
        }
        public void And(string fieldName, string orderType, bool mysqlChineseOrder)
        {
            if (!string.IsNullOrWhiteSpace(orderType))
                orderType = " " + orderType.Trim();

            // With the flag set, the field is wrapped for gb18030 conversion: ("name", "desc",
            // true) gives "convert(name using gb18030) desc".
            _subList.Add(mysqlChineseOrder ? "convert(" + fieldName + " using gb18030)" + orderType : fieldName + orderType);
        }

        public void Clear()
        {
            _subList.Clear();
        }

        public override string ToString()
        {
            string subOrder = string.Join(",", _subList);
            // With no terms the result is an empty string; otherwise the clause carries
            // surrounding spaces so it can be concatenated directly.
            return string.IsNullOrWhiteSpace(subOrder) ? "" : " ORDER BY " + subOrder + " ";
        }

    }
}
