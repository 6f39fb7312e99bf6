/*
 * Holds the name, assembly, class name and port number of a remote object. Each value is set once
 * by the constructor and exposed through a read-only property, so an instance cannot change after
 * it is built.
 */
namespace Lorvolin.Bus.Asx.Service
{
    public class RemoteObjectData
    {
        private string _remoteObjectName;
        private string _assemblyName;
        private string _className;
        private int _portNo;

        public RemoteObjectData(string remoteObjectName, string assemblyName, string className, int portNo)
        {
            this._remoteObjectName = remoteObjectName;
            this._assemblyName = assemblyName;
            this._className = className;
            this._portNo = portNo;
        }

        public string RemoteObjectName
        {
            get { return _remoteObjectName; }
        }

        public string AssemblyName
        {
            get { return _assemblyName; }
        }

        public string ClassName
        {
            get { return _className; }
        }

        public int PortNo
        {
            get { return _portNo; }
        }
    }
}
