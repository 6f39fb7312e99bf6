/*
 * Reads and writes SD recording status for the equipment in the selected area.
 * GetSDRecordingStateSelectArea returns values cached on the video control. The past-status pair
 * and CheckSDStatusCommand look up the COMMANDNAME_SDSTATUS command through CommandManager and,
 * when it exists, read or write through ISDStatus. Stream indexes 1 and 2 are the only ones
 * mapped. Each bool result says whether a control or command was found, not whether SD media is
 * present.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Commands;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
    public partial class ImageAreaUC
    {
        /// <summary>
        /// 選択エリアのSD録画情報を取得する関数(ストリーム引数設定)
        /// </summary>
        /// <param name="SDRecStatus">SD録画状態</param>
        /// <param name="streemIdx">ストリーム引数</param>
        /// <returns>true:SD有り / false:SD無し</returns>
        public bool GetSDRecordingStateSelectArea(int streemIdx, ref int SDRecStatus)
        {
            bool retVal = false;

            // _selectPositon picks the area, so results follow the current selection.
            IVideoActiveX iLorvolinVideoActiveX = GetIVideoActiveXOfSpecifiedArea(_selectPositon);
            if (iLorvolinVideoActiveX != null)
            {
                // An unknown stream index still counts as success with status 0; when there is no
                // control, SDRecStatus is left as passed in.
                switch (streemIdx)
                {
                    case 1:
                        SDRecStatus = iLorvolinVideoActiveX.SDRecordingState1;
                        break;
                    case 2:
                        SDRecStatus = iLorvolinVideoActiveX.SDRecordingState2;
                        break;
                    default:
                        SDRecStatus = 0;
                        break;
                }
                retVal = true;
            }
            return retVal;
        }
        /// <summary>
        /// SDコマンドが有るかチェック
        /// </summary>
        /// <param name="equipmentId">equpment id</param>
        public bool CheckSDStatusCommand(int equipmentId)
        {
            bool retVal = false;
            QueryCommandParameter queryCommands = new QueryCommandParameter();
            queryCommands.EquipmentId = equipmentId;
            // Only the query status is checked; the command object is not used.
            CommandInfo retval = CommandManager.Instance.QueryCommand(COMMANDNAME_SDSTATUS, queryCommands);
            if (retval.CommandStatus == CommandStatus.SUCCESS)
            {
                retVal = true;
            }
            return retVal;
        }       
        /// <summary>
        /// 選択エリアの過去SD録画情報を取得する関数(ストリーム引数設定)
        /// </summary>
        /// <param name="SDRecStatus">SD録画状態 0 : SD有り / 1 : SD無し / 2 : 通信エラー</param>
        /// <param name="streemIdx">ストリーム引数</param>
        /// <returns>true:SD有り / false:SD無し</returns>
        public bool GetPastSDStatusSelectArea(int streemIdx, ref int SDRecStatus)
        {
            bool retVal = false;

            IVideoActiveX iLorvolinVideoActiveX = GetIVideoActiveXOfSpecifiedArea(_selectPositon);
            if (iLorvolinVideoActiveX != null)
            {
                QueryCommandParameter queryCommands = new QueryCommandParameter();
                queryCommands.EquipmentId = iLorvolinVideoActiveX.EquipmentId;
                // A failed query, like an empty area, returns false and leaves SDRecStatus
                // untouched.
                CommandInfo retval = CommandManager.Instance.QueryCommand(COMMANDNAME_SDSTATUS, queryCommands);
                if (retval.CommandStatus == CommandStatus.SUCCESS)
                {
                    var iSDStatus = (ISDStatus)retval.Command;
                    // Streams 1 and 2 map to the same index in GetSDStatus; any other index yields
                    // 0 but still returns true.
                    switch (streemIdx)
                    {
                        case 1:
                            SDRecStatus = iSDStatus.GetSDStatus(1);
                            break;
                        case 2:
                            SDRecStatus = iSDStatus.GetSDStatus(2);
                            break;
                        default:
                            SDRecStatus = 0;
                            break;
                    }
                    retVal = true;

                }
            }

            return retVal;
        }
        /// <summary>
        /// 選択エリアの過去SD録画情報を設定する関数(ストリーム引数設定)
        /// </summary>
        /// <param name="SDRecStatus">SD録画状態 0 : SD有り / 1 : SD無し / 2 : 通信エラー</param>
        /// <param name="streemIdx">ストリーム引数</param>
        /// <returns>true:設定した / false:設定していない</returns>
        public bool SetPastSDStatusSelectArea(int streemIdx, int SDRecStatus)
        {
            bool retVal = false;

            IVideoActiveX iLorvolinVideoActiveX = GetIVideoActiveXOfSpecifiedArea(_selectPositon);
            if (iLorvolinVideoActiveX != null)
            {
                QueryCommandParameter queryCommands = new QueryCommandParameter();
                queryCommands.EquipmentId = iLorvolinVideoActiveX.EquipmentId;
                CommandInfo retval = CommandManager.Instance.QueryCommand(COMMANDNAME_SDSTATUS, queryCommands);
                if (retval.CommandStatus == CommandStatus.SUCCESS)
                {
                    var iSDStatus = (ISDStatus)retval.Command;
                    // A stream index other than 1 or 2 writes nothing, yet still returns true once
                    // the command is found.
                    switch (streemIdx)
                    {
                        case 1:
                            iSDStatus.SetSDStatus(1, SDRecStatus);
                            break;
                        case 2:
                            iSDStatus.SetSDStatus(2, SDRecStatus);
                            break;
                    }
                    retVal = true;

                }
            }

            return retVal;
        }
    }
}
