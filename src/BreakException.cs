/*
 * Defines an exception type derived from ApplicationException that adds no state or behavior; each
 * constructor passes its arguments straight to the matching base constructor.
 */
using System;
using System.Runtime.Serialization;

namespace FennoNex.Framework.Common
{
    public class BreakException:ApplicationException
    {
        public BreakException() 
        { 
        }

        public BreakException(String message) 
            : base(message) 
        { 
        }

        /// <summary>
        /// Serialization constructor, protected so that only deserialization or a subclass can
        /// reach it.
        /// </summary>
        protected BreakException(SerializationInfo info, StreamingContext context) 
            : base(info, context) 
        { 
        }

        public BreakException(String message, Exception innerException)
            : base(message, innerException) 
        { 
        }

    }
}
