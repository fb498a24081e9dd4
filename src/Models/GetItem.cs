/*
 * Renders one GET accessor macro. If a macro named Capitalize(Name) is defined, it calls that;
 * otherwise it reads Name directly. Array parameters and indexes are added only when Dimensions is
 * positive.
 */
using System;

namespace Generators.Models
{
    class GetItem : Item
    {
        public GetItem()
            : base()
        {
            Index = 1;
        }
        public override string ToString()
        {
            string s = "";
            if (Dimensions > 0)
            {
                string parameters, indexes;
                CreateArrayParameters(out parameters, out indexes);
                s = string.Format(Templates.StringFormatArray, "GET_" + Name, Capitalize(Name), Name, parameters, indexes);

            }
            else
                s = string.Format(Templates.StringFormat, "GET_" + Name, Capitalize(Name), Name);
            return s;
        }
    }
}
