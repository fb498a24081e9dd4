using System;
using Generators.Models;

namespace Generators
{
    /// <summary>
    /// Type of the source file currently being parsed
    /// </summary>
    enum RunnableType
    {
        /// <summary>
        /// These two values match the RUNNABLE_ID and ACTION_ID macros used by the header template.
        /// </summary>
        RUNNABLE,
        ACTION
    }
}
