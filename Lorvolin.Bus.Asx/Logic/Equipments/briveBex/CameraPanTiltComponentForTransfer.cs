/*
 * Sends a drag-to-zoom request for one channel of a camera in transfer mode. It forwards
 * direct-access channels to the camera's own command; otherwise it finds the channel's camera
 * model, checks that drag zoom is supported, picks a CGI by catalog name and posts it through
 * GetCamDataCgiSender without waiting for a response. It reuses the base class's camera list,
 * equipment, CheckDirectCamera and static argument array.
 */
using System;

using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
    public class CameraPanTiltComponentForTransfer : CameraPanTiltComponent
    {
        #region コンストラクタ
        public CameraPanTiltComponentForTransfer(IEquipment equipment)
            : base(equipment)
        {
        }
        #endregion

        #region ICameraPanTilt メンバ

        public override void DragAndZoom(int chNo, int sx, int sy, int ex, int ey)
        {
            ICommand directCommand;

            if (this.CheckDirectCamera(chNo, out directCommand))
            {
                if (directCommand != null)
                {
                    ((ICameraPanTilt)directCommand).DragAndZoom(chNo, sx, sy, ex, ey);
                }
                return;
            }

            CameraModel model = null;
            // The first model with a matching channel is used; a channel with no model ends the
            // call with nothing sent.
            foreach (CameraModel inModel in _cameraModels)
            {
                if (inModel.ChannelId == chNo)
                {
                    model = inModel;
                    break;
                }
            }

            if (model == null)
            {
                return;
            }

            // NS202A passes without a capability check; any other model needs drag zoom support
            // for its display or base catalog name at its version.
            if (model.CatalogName != "NS202A" &&
                CapabilityInfoCommon.CheckDragZoomFunction(model.DispCatalogName, model.VersionNo) == false &&
                CapabilityInfoCommon.CheckDragZoomFunction(model.BaseCatalogName, model.VersionNo) == false)
            {
                return;
            }

            string cgiName = "";
            // The array is static on the base class and replaced on each call; element 5 stays
            // null unless the RS485 branch sets it.
            CameraPanTiltComponent._args = new string[6];
            CameraPanTiltComponent._args[0] = Convert.ToString(sx);
            CameraPanTiltComponent._args[1] = Convert.ToString(sy);
            CameraPanTiltComponent._args[2] = Convert.ToString(ex);
            CameraPanTiltComponent._args[3] = Convert.ToString(ey);
            // Slot 4 is the fixed image size constant, the same for every catalog.
            CameraPanTiltComponent._args[4] = Convert.ToString(CgiUtil.GET_IMAGE_MAX_SIZE_VALUE_640);

            // A catalog name not listed here leaves cgiName as the empty string, and the send
            // below still runs with it.
            switch (model.CatalogName)
            {
                case "CAMERA_4K2K":
                {
                    cgiName = "Drag_Zoom_Cgi_Camera4K2K";
                    break;
                }

                case "H265_CAMERA":
                case "CAPABILITY_CAMERA":
                case "MULTISENSOR_CAMERA":
                case "RADAR":
                {
                    // Example: an H265_CAMERA whose display or base catalog supports RS485 gets
                    // Drag_Zoom_Cgi_CapabilityCamera_RS485 with args sx, sy, ex, ey, size, "on";
                    // without that support it gets the plain capability CGI and slot 5 stays null.
                    if (CapabilityInfoCommon.CheckRS485Function(model.DispCatalogName, model.VersionNo) == true ||
                        CapabilityInfoCommon.CheckRS485Function(model.BaseCatalogName, model.VersionNo) == true)
                    {
                        CameraPanTiltComponent._args[5] = "on";
                        cgiName = "Drag_Zoom_Cgi_CapabilityCamera_RS485";
                    }
                    else
                    {
                        cgiName = "Drag_Zoom_Cgi_CapabilityCamera";
                    }
                    break;
                }

                case "FISHEYE_CAMERA":
                {
                    cgiName = "Drag_Zoom_Cgi_FishEyeCamera";
                    break;
                }

                case "NS202A":
                {
                    cgiName = "Drag_Zoom_Cgi_Ns202a";
                    break;
                }
            }

            //2. CGI通信
            HttpConnection connection = new HttpConnection(_equipment.HostName,
                                                            _equipment.HttpPort,
                                                            _equipment.ProxyName,
                                                            _equipment.ProxyPort,
                                                            _equipment.ProxySetting,
                                                            _equipment.UserName,
                                                            _equipment.Password,
                                                            _equipment.SslFlag, _equipment.Authentication, false);
            // A new connection is built from the equipment's settings on each call, and the
            // request carries the equipment uid and channel number; no response is read.
            GetCamDataCgiSender.Instance.SendCgiNoResponse(connection, _equipment.Uid, chNo, cgiName, CameraPanTiltComponent._args);
        }

        #endregion
    }
}
