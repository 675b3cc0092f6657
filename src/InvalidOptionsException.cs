/*
 * Reports that a named options object failed validation, keeping the option name, its type and the
 * failure messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydetra.Enforcer
{
    public class InvalidOptionsException : Exception
    {
        /// <summary>
        /// The message is the failures joined with semicolons, so errors "a" and "b" give the
        /// message "a;b".
        /// </summary>
        public InvalidOptionsException(string optionName, Type type, IEnumerable<string> validationErrors)
            : base(string.Join(";", validationErrors))
        {
            this.OptionsName = optionName;
            this.Failures = validationErrors;
            this.OptionsType = type;
        }

        public Type OptionsType { get; }
        public IEnumerable<string> Failures { get; }
        public string OptionsName { get; }
    }
}
