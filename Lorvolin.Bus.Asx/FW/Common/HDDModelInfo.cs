/*
 * Holds one HDD model entry: an ID and two threshold values. They are set once in the constructor
 * and only read afterwards. HDDSmartInfoXmlManager builds one of these for each ModelInfo element.
 */
namespace Lorvolin.Bus.Asx.FW.Common
{
    public class HDDModelInfo
    {
        private int _id;
        private int _threshold1;
        private int _threshold2;
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get { return _id; } }
        public int Threshold1 { get { return _threshold1; } }
        public int Threshold2 { get { return _threshold2; } }

        public HDDModelInfo(int id, int threshold1, int threshold2)
        {
            _id = id;
            _threshold1= threshold1;
            _threshold2= threshold2;
        }
    }    
}
