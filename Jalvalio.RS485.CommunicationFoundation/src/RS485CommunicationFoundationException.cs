/*
 * Defines a distinct exception type that adds no state of its own and passes every message and
 * inner exception straight to Exception.
 */
#region

using System;

#endregion

namespace Jalvalio.RS485.CommunicationFoundation {
   #region Declarations

   [Serializable]
   public class RS485CommunicationFoundationException : Exception {
      #region Constructors

      public RS485CommunicationFoundationException()
         : base() {
      }

      public RS485CommunicationFoundationException(string message)
         : base(message) {
      }

      /// <summary>
      /// The wrapped exception becomes InnerException, so the original failure is kept.
      /// </summary>
      public RS485CommunicationFoundationException(string message, Exception inner)
         : base(message, inner) {
      }

      /// <summary>
      /// Rebuilds the exception from serialized data, matching the Serializable attribute so
      /// formatter-based deserialization can restore it.
      /// </summary>
      protected RS485CommunicationFoundationException(
       System.Runtime.Serialization.SerializationInfo info,
       System.Runtime.Serialization.StreamingContext context)
         : base(info, context) {
      }

      #endregion
   }

   #endregion
}
