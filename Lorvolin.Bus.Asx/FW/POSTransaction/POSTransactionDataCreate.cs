/*
 * Writes one POS transaction record as a UTF-8 XML file by filling a Pos object graph and
 * serializing it with XmlSerializer. The header fields (store, recorder, camera, start and end
 * time) are always set. The receipt and note sections are built only when their flags are true,
 * with one string per line after line breaks are normalized. Receipt lines are right-padded to 80
 * characters; note lines are kept as given.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;
namespace Lorvolin.Bus.Asx.FW.POSTransaction
{
    public class POSTransactionDataCreate
    {
        private const string POS_TYPE = "Retalix Storeline";
        private const string POS_VERSION = "1.0";
        /// <summary>
        /// The same value is put into the Space property of both the receipt and the note section.
        /// </summary>
        private const string NAME_SPACE = "preserve";
        /// <summary>
        /// Any existing file at fileName is overwritten. When a flag is true, its text must not be
        /// null, because Replace is called on it directly.
        /// </summary>
        public static void POSTransactionWrite(string fileName, string storeName, string recorderName, string cameraName, string startTime, string endTime, bool transactionDataFlag, bool noteFlag, string transactionData, string note)
        {
            Pos tmpPos = new Pos();
            tmpPos.Type = POS_TYPE;
            tmpPos.Version = POS_VERSION;
            tmpPos.TD = new transaction();
            tmpPos.TD.StoreName = new storename();
            tmpPos.TD.RecorderName = new recordername();
            tmpPos.TD.CameraName = new cameraname();
            tmpPos.TD.StartTime = new transactionStartTime();
            tmpPos.TD.EndTime = new transactionEndTime();
            tmpPos.TD.StoreName.Value = storeName;
            tmpPos.TD.RecorderName.Value = recorderName;
            tmpPos.TD.CameraName.Value = cameraName;
            tmpPos.TD.StartTime.Value = startTime;
            tmpPos.TD.EndTime.Value = endTime;
            if (transactionDataFlag)//トランザクションデータあり
            {
                tmpPos.RT = new receipt();
                tmpPos.RT.Space = NAME_SPACE;
                // Line breaks are normalized before splitting: \r\n first, then a lone \r. Doing
                // it the other way round would turn each \r\n into two breaks. Example:
                // "A\r\nB\rC" becomes "A\nB\nC", which gives three lines.
                tmpPos.RT.Line = new List<string>();
                //\r\n→\nに変換
                transactionData = transactionData.Replace("\r\n", "\n");
                //\r→\nに変換
                transactionData = transactionData.Replace("\r", "\n");
                //各行を80文字になるよう空白で埋める
                foreach (string data in transactionData.Split('\n'))
                {
                    // PadRight only widens shorter lines; longer lines are kept whole. A trailing
                    // newline yields a final line of 80 spaces.
                    tmpPos.RT.Line.Add(data.PadRight(80));
                }
            }
            if (noteFlag)//NOTEデータあり
            {
                tmpPos.NOTE = new note();
                tmpPos.NOTE.Space = NAME_SPACE;
                tmpPos.NOTE.Line = new List<string>();
                //\r\n→\nに変換
                note = note.Replace("\r\n", "\n");
                //\r→\nに変換
                note = note.Replace("\r", "\n");
                foreach (string data in note.Split('\n'))
                {
                    tmpPos.NOTE.Line.Add(data);
                }
            }
            XmlSerializer serializer = new XmlSerializer(typeof(Pos));
            StreamWriter writer = new StreamWriter(fileName, false, Encoding.UTF8);
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops the serializer from adding its
            // default xsi and xsd declarations to the root.
            ns.Add("", "");
            serializer.Serialize(writer, tmpPos, ns);
            writer.Close();

        }
    }
}
