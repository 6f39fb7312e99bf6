/*
 * Holds one shared table of the cameras the logged-on user may operate, keyed by camera id, each
 * carrying its controller camera number. SetCamIdTable rebuilds this table and a sorted list of
 * positive controller numbers from the remote settings data. Search then steps cyclically through
 * that sorted list from the current camera's controller number. Search returns 0 until
 * SetCamIdTable has filled the list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.FW.Account;

/// <summary>
/// ControllerCollectionを定義します
/// </summary>
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// ControllerのKeyedCollectionを定義します
    /// </summary>
    internal class ControllerCollection : KeyedCollection<int, ControllerItem>
    {
        /// <summary>
        /// 昇順になっているもの
        /// </summary>
        List<int> _sortCuNumberList = new List<int>();

        /// <summary>
        /// Created on first access through Instance, so every caller shares the same table and
        /// sorted list.
        /// </summary>
        private static ControllerCollection instance = null;
        /// <summary>
        /// インスタンス
        /// </summary>
        public static ControllerCollection Instance
        {
            get
            {
                // インスタンスがない場合
                if (instance == null)
                {
                    // インスタンスを生成する
                    instance = new ControllerCollection();
                }
                return instance;
            }
        }

        /// <summary>
        /// カメラ番号に基づいてコントローラのテーブルを設定して使用します。
        /// </summary>
        public void SetCamIdTable()
        {
            //カメラ番号に基づいてコントローラのテーブルを取得
            Collection<ControllerCameraNumberSettingModel> controllerCamera = new Collection<ControllerCameraNumberSettingModel>();
            // Fills the local collection through the ref argument with every camera-to-controller
            // mapping, before any filtering by permission.
            ASDBRemoteObjectWrapper.GetControllerCamera(ref controllerCamera);

            //IDテーブルを生成する
            this.Clear();

            //ControllerListクリア
            _sortCuNumberList.Clear();

            //全カメラを設定する
            foreach (var cam in controllerCamera)
            {
                //ユーザーが操作可能なカメラを抽出し、それ以外は使わない
                if (PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, cam.CameraId))
                {
                    // The key is the camera id (see GetKeyForItem), so two mappings with the same
                    // camera id make Add throw an ArgumentException.
                    this.Add(new ControllerItem(cam.CameraId, cam.ControllerCameraId));

                    //0より大きい場合はListへ追加
                    if (cam.ControllerCameraId > 0)
                    {
                        // Only positive numbers go into the search list, so a camera whose
                        // controller number is 0 or less can be looked up but is never a Search
                        // result.
                        _sortCuNumberList.Add(cam.ControllerCameraId);
                    }
                }
            }
            
            //ControllerCameraNo順に並べる
            _sortCuNumberList.Sort();

            //使用したcontrollerCameraのClear
            controllerCamera.Clear();
           }

        /// <summary>
        /// 指定した条件に基づいて、Stillカメラを検索します。
        /// </summary>
        /// <param name="nowCameraId"></param>
        /// <param name="direct"></param>
        /// <returns></returns>
        public int Search(int nowCameraId, SearchDirection direct)
        {
            // Despite its name, this receives an entry of the controller-number list, so Search
            // returns a controller camera number.
            int nextCamId = 0;
            int nextCuCamId = 0;

            //空で渡されてないか
            if (_sortCuNumberList.Count == 0)
            {
                // With no positive controller numbers there is nothing to step to, so 0 means no
                // result.
                return 0;
            }
            else
            {
                //Camera無しの場合はcucameraには0
                if (this.Contains(nowCameraId))
                {
                    // If the camera is not in the table, nextCuCamId stays 0.
                    nextCuCamId = this[nowCameraId].cuCamId;
                }

                //listに含まれていなかった場合は先頭
                if (!_sortCuNumberList.Contains(nextCuCamId))
                {
                    // The list never holds 0, so an unknown camera or one without a controller
                    // number starts at the smallest number. For example, with [3,5,9] this returns
                    // 3.
                    return _sortCuNumberList[0];
                }
                else
                {
                    //現在の位置
                    int index = _sortCuNumberList.IndexOf(nextCuCamId);

                    // With [3,5,9] and a current number of 5, Forward gives 9 and Reverse gives 3.
                    // From 9, Forward wraps around to 3.
                    switch (direct)
                    {
                        case SearchDirection.Forward:

                            //次へ
                            if (++index >= _sortCuNumberList.Count)
                            {
                                // Wraps past the last entry back to the smallest number.
                                index = 0;
                            }
                            break;

                        case SearchDirection.Reverse:
                        default:
                            //前へ
                            if (--index < 0)
                            {
                                // Any value other than Forward also steps backward, wrapping to
                                // the largest number.
                                index = _sortCuNumberList.Count - 1;
                            }
                            break;
                    }

                    //値更新
                    nextCamId = _sortCuNumberList[index];

                    //最終的に同じになる場合は見つからなかったと同意
                    if (nextCuCamId == nextCamId)
                    {
                        // Landing on the starting number happens when it is the only entry. For
                        // example, with [5] the result is 0 and not 5.
                        nextCamId = 0;
                    }

                    //nextCamIdが変わった場合
                    return nextCamId;
                }
            }
        }

        /// <summary>
        /// 指定した項目からキーを抽出します
        /// </summary>
        /// <param name="nowItem"></param>
        /// <returns></returns>
        protected override int GetKeyForItem(ControllerItem nowItem)
        {
            // The camera id is the collection key, so this[nowCameraId] and Contains in Search
            // look items up by camera id.
            return nowItem.camId;
        }

        /// <summary>
        /// 検索方法
        /// </summary>
        public enum SearchDirection
        {
            /// <summary>
            /// 前向に検索
            /// </summary>
            Forward,

            /// <summary>
            /// 後ろ向に検索
            /// </summary>
            Reverse
        }
    }
}
