/*
 * Extends the module-load exception with a second, nested exception kept beside the usual
 * InnerException, which holds the primary one. The nested exception goes through serialization
 * under the key NestedException. ToString prints both exceptions inside labelled primary and
 * nested sections.
 */
namespace ModuleSupport
{
    using System;
    using System.Runtime.Serialization;
    using System.Security;

    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        // Fields
        private Exception nestedExceptionValue;
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

        // Methods
        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Reads back the entry that GetObjectData writes, so the key string here and the one
            // in GetObjectData must stay identical.
            this.NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
        }

        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
        {
            this.NestedException = nestedException;
        }

        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("NestedException", this.NestedException, typeof(Exception));
        }

        public override string ToString()
        {
            // A null inner exception, nested exception or message becomes an empty string, so the
            // format always gets four arguments and both labelled sections appear even when empty.
            string inner = (base.InnerException != null) ? base.InnerException.ToString() : string.Empty;
            string nested = (this.NestedException != null) ? this.NestedException.ToString() : string.Empty;
            return string.Format(formatString, base.GetType(), (base.Message != null) ? base.Message : string.Empty, inner, nested);
        }

        // Properties
        public Exception NestedException
        {
            get
            {
                return this.nestedExceptionValue;
            }
            set
            {
                this.nestedExceptionValue = value;
            }
        }
    }
}
