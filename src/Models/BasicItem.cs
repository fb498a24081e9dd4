/*
 * Holds a name and a type string, with no behaviour of its own.
 */
using System;

namespace Generators.Models
{
    public class BasicItem
    {
        public string Name { get; set; }
        public string Type { get; set; }
    }
}
