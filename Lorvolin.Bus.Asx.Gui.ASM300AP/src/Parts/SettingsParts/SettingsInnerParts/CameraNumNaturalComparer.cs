/*
 * Orders ControllerCameraListViewModel rows for a sort in either direction, first by a rank and
 * then by CameraNum. Rows with IsNotEdit set rank 3, rows with an empty DispCameraNum rank 2, and
 * all other rows rank 1. The camera numbers are compared only when both rows rank 1.
 */
using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
using System;
using System.ComponentModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    public class CameraNumNaturalComparer : System.Collections.IComparer
    {
        private ListSortDirection _direction;

        public CameraNumNaturalComparer(ListSortDirection direction)
        {
            _direction = direction;
        }
        public int Compare(object origin, object destination)
        {
            int syncFlg;
            if(_direction == ListSortDirection.Ascending)
            {
                syncFlg = 1;
            }
            else
            {
                syncFlg = -1;
            }

            ControllerCameraListViewModel originData = (ControllerCameraListViewModel)origin;
            ControllerCameraListViewModel destinationData = (ControllerCameraListViewModel)destination;

            int origiJudge;
            if (originData.IsNotEdit)
            {
                origiJudge = 3;
            }
            else if (originData.DispCameraNum == String.Empty)
            {
                origiJudge = 2;
            }
            else
            {
                origiJudge = 1;
            }

            int destinationJudge;
            if (destinationData.IsNotEdit)
            {
                destinationJudge = 3;
            }
            else if (destinationData.DispCameraNum == String.Empty)
            {
                destinationJudge = 2;
            }
            else
            {
                destinationJudge = 1;
            }

            if(origiJudge == 1 && destinationJudge == 1)
            {
                origiJudge = originData.CameraNum;
                destinationJudge = destinationData.CameraNum;
            }
            // The direction only flips the sign of the difference. In ascending order, cameras 4
            // and 9 give 1 * (4 - 9) = -5, so 4 comes first. A rank-1 row against an empty one
            // gives 1 - 2 = -1, so numbered rows come before empty and flagged ones.
            return syncFlg * (origiJudge - destinationJudge);            
        }
    }
}
