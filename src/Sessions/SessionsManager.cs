using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace wsdlIT.Sessions
{
    class SessionsManager
    {
        private string fileName;
        private WSDL thisWsdl;

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
        public WSDL ThisWsdl
        {
            get { return thisWsdl; }
            set { thisWsdl = value; }
        }

        public SessionsManager()
        {

        }
        
        public void saveSession()
        {

            // a new BinaryFormatter
            System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

            // a new file stream to create and open the file
            System.IO.Stream stream = new System.IO.FileStream(fileName,
            System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);

            // use the BinaryFormatter object to serialize the WSDL to the file
            try
            {
                formatter.Serialize(stream, thisWsdl);
            }
            finally
            {
                stream.Close();
            }


        }
    }

    /// <summary>
    /// Lets a session file name only the program's own types, and the generic collections,
    /// primitives, strings, decimals and dates that hold them; any other type stops the read.
    /// </summary>
    class SessionBinder : System.Runtime.Serialization.SerializationBinder
    {
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            System.Type type = System.Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !isSessionType(type))
            {
                throw new System.Runtime.Serialization.SerializationException("The type " + typeName + " is not allowed in a session");
            }
            return type;
        }

        private static bool isSessionType(System.Type type)
        {
            if (type.Assembly == typeof(WSDL).Assembly || type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(System.DateTime))
            {
                return true;
            }
            return type.IsGenericType && type.Assembly == typeof(object).Assembly && type.Namespace == "System.Collections.Generic"
                && System.Array.TrueForAll(type.GetGenericArguments(), isSessionType);
        }
    }
}
