/*
 * Renders one SETA macro that copies a value into the variable with Iopt_Func_Copy, sized by
 * sizeof of that same target.
 */
using System;

namespace Generators.Models
{
    class SetAItem : Item
    {
        public SetAItem()
            : base()
        {
            Index = 11;
        }

        public override string ToString()
        {
            string s = "";
            if (Dimensions > 0)
            {
                string parameters, indexes;
                CreateArrayParameters(out parameters, out indexes);
                // The trailing ", " separates the array parameters from the value argument, which
                // the template appends directly after them.
                s = string.Format(Templates.StringFormatSETAArray, "SETA_" + Name, Name, parameters + ", ", indexes);
            }
            else
                s = string.Format(Templates.StringFormatSETAArray, "SETA_" + Name, Name, "", "");
            return s;
        }
    }
}
