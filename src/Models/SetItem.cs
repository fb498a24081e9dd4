/*
 * Renders one SET macro that assigns its argument x to the variable. When Dimensions is positive,
 * the array parameters come before x and the indexes follow Name in the assignment.
 */
using System;

namespace Generators.Models
{
    class SetItem : Item
    {
        public SetItem()
            : base()
        {
            Index = 10;
        }

        public override string ToString()
        {
            string s = "";
            if (Dimensions > 0)
            {
                string parameters, indexes;
                CreateArrayParameters(out parameters, out indexes);
                s = string.Format(Templates.StringFormatSET, "SET_" + Name, Name, parameters, indexes);
            }
            else
                s = string.Format(Templates.StringFormatSETArray, "SET_" + Name, Name);
            return s;
        }
    }
}
