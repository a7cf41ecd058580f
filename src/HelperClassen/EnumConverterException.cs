/*
 * Exception type with an optional message and inner exception, both defaulting to null.
 */
using System;

namespace ElementManagerControl.HelperClassen
{
    public class EnumConverterException: Exception
    {
        public EnumConverterException(string message = null, Exception ex = null)
            : base(
                  message: message,
                  innerException: ex)
        {
        }
    }
}
