/*
 * Declares a custom exception with the four standard Exception constructors, each forwarding its
 * arguments unchanged to the base class.
 */
using System;
using System.Runtime.Serialization;

namespace LANNOLOR.Amelia.Navigator.Exceptions
{
    
    public class SubNodeTypeException : Exception
    {
        
        public SubNodeTypeException()
            : base()
        {

        }

        public SubNodeTypeException(string message)
            : base(message)
        {

        }

        /// <summary>
        /// This protected constructor lets the exception be rebuilt from SerializationInfo.
        /// </summary>
        protected SubNodeTypeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }

        public SubNodeTypeException(string message, Exception innerException)
            : base(message, innerException)
        {

        }


    }
}
