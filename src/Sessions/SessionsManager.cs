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
            formatter.Serialize(stream, thisWsdl);
            stream.Close();


        }
    }
}
