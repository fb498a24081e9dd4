/*
 * Holds one runnable or action ID name that Parser collects and numbers.
 */
using System;

namespace Generators
{
    class Runnable
    {
        public RunnableType Type { get; set; }

        public string Name { get; set; }

        public string Function { get; set; }        
    }
}
