/*
 * Fetches still images from recorders, cameras and encoders, and converts images between GDI+
 * Bitmap, WPF BitmapImage, byte arrays and streams. The model-based GetSnapshot reads the
 * equipment type, catalog name, a permission query and camera fields, then picks the address,
 * credentials, SSL flag and privacy-guard flag to pass to the parameter-based GetSnapshot. That
 * overload picks a command target and port, finds a type command for the catalog that supports
 * "CameraImage", and copies its image into a new Bitmap. GetSnapshotForEquipmentSetting serves
 * setting screens, reusing GetSnapshot for registered recorders and calling
 * SendCgiForEquipmentSetting directly for encoders and cameras. The conversion methods go through
 * in-memory streams, and ResizeBitmapRatio scales an image to fit inside a box without changing
 * its aspect ratio.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Setting;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// Handle all particular operations depending on image.
    /// </summary>
    public static class ImageAssistant
    {
        /// <summary>
        /// Matched as substrings of the model name; only encoders whose model contains one of these
        /// get a setting-screen snapshot.
        /// </summary>
        private const string GXE100 = "GXE100";
        private const string GXE500 = "GXE500";
        /// <summary>
        /// Type-command name that a catalog entry must contain before GetSnapshot will create its
        /// ICameraImage command.
        /// </summary>
        private const string COMMANDNAME_CAMERAIMAGE = "CameraImage";

        /// <summary>
        /// Mapped to a GDI+ ImageFormat by GetImageFormat; the public converters default to JPG.
        /// </summary>
        public enum ConvertImageFormat
        {
            BMP,
            JPG,
            PNG,
        }

        #region GetSnapshot

        /// <summary>
        /// Get Snapshot bitmap based on specified data model.
        /// </summary>
        /// <param name="equipmentData">Object that defines information about equipment.</param>
        /// <param name="cam">Object that defines information about camera.</param>
        /// <returns>bitmap image</returns>
        public static Bitmap GetSnapshot(EquipmentModel equipmentData, CameraModel cam)
        {
            // SSL is used only when cam.Ssl is exactly 1; any other value, 2 included, means a
            // non-SSL connection.
            bool isSSL = false;
            if (1 == cam.Ssl)
            {
                isSSL = true;
            }

            // Starts false, and each branch below decides separately whether to turn it on.
            bool privacyGuard = false;

            // Types 1 and 2 are the camera and encoder codes of the parameter-based overload; they
            // use the equipment's own address and login but the camera's SSL and authentication
            // settings.
            if (1 == equipmentData.EquipmentType || 2 == equipmentData.EquipmentType)
            {
                // Here privacy guard needs both a false answer from the "aiPrivacyGuard" query and
                // an AIPrivacyGuard value of 1 or more. The recorder branches below use different
                // rules.
                if (!Lorvolin.Bus.Asx.FW.Account.PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard"))
                {
                    if (1 <= cam.AIPrivacyGuard)
                    {
                        privacyGuard = true;
                    }
                }
                // Uses the equipment address and login with the camera's channel and target
                // values.
                return GetSnapshot(equipmentData.EquipmentType, equipmentData.CatalogName, equipmentData.IPAddress, equipmentData.HttpPortNo, cam.ChannelId, cam.EncChannelId, cam.GetTarget, equipmentData.EquipmentLoginId, equipmentData.EquipmentLoginPass, isSSL, cam.Authentication, privacyGuard);
            }
            else if (0 == equipmentData.EquipmentType)
            {
                // For a recorder, the image comes straight from the camera when GetTarget is 2 or
                // the recorder catalog is NX100 or contains NU1, NU2 or NU3. The request then uses
                // the camera's own address, port and credentials.
                if ((2 == cam.GetTarget) || ("NX100" == equipmentData.CatalogName) ||
                    equipmentData.CatalogName.Contains("NU1") ||
                    equipmentData.CatalogName.Contains("NU2") ||
                    equipmentData.CatalogName.Contains("NU3")
                    )
                {
                    int eqType;
                    // The device type comes from the camera's catalog name, not from the recorder,
                    // so an encoder behind a recorder is sent to the encoder collection.
                    if (DeviceSettingAssistant.IsEncoder(cam.CatalogName))
                    {
                        eqType = 2; // Encoder
                    }
                    else
                    {
                        eqType = 1; // Camera
                    }

                    // Either condition is enough: a false permission answer, or AIPrivacyGuard
                    // equal to 2. For example, a true answer with AIPrivacyGuard 1 leaves privacy
                    // guard off.
                    if (!Lorvolin.Bus.Asx.FW.Account.PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard") || 2 == cam.AIPrivacyGuard)
                    {
                        privacyGuard = true;
                    }

                    return GetSnapshot(eqType, cam.CatalogName, cam.IPAddress, cam.HttpPortNo, cam.ChannelId, cam.EncChannelId, cam.GetTarget, cam.CameraLogId, cam.CameraLogPass, isSSL, cam.Authentication, privacyGuard);
                }
            }

            // Reached by recorders that skip the direct-camera branch and by any type code other
            // than 0, 1 and 2; uses the same privacy rule as the direct-camera branch.
            if (!Lorvolin.Bus.Asx.FW.Account.PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard") || 2 == cam.AIPrivacyGuard)
            {
                privacyGuard = true;
            }

            // NX high-end recorders take the recorder's own login, SslFlag and Authentication.
            if (Lorvolin.Bus.Asx.FW.Common.NxSeriesCommon.IsNxHighendSeries(equipmentData.CatalogName))
            {
                return GetSnapshot(equipmentData.EquipmentType, equipmentData.CatalogName, equipmentData.IPAddress, equipmentData.HttpPortNo, cam.ChannelId, cam.EncChannelId, cam.GetTarget, equipmentData.EquipmentLoginId, equipmentData.EquipmentLoginPass, equipmentData.SslFlag, equipmentData.Authentication, privacyGuard);
            }

            // Any other device is reached at the equipment address and port, but with the camera's
            // login, the camera-derived SSL flag and the camera's authentication.
            return GetSnapshot(equipmentData.EquipmentType, equipmentData.CatalogName, equipmentData.IPAddress, equipmentData.HttpPortNo, cam.ChannelId, cam.EncChannelId, cam.GetTarget, cam.CameraLogId, cam.CameraLogPass, isSSL, cam.Authentication, privacyGuard);
        }

        /// <summary>
        /// Gets Snapshot image for recorder/camera/encoder based on device type.
        /// </summary>
        /// <param name="equipmentType">Device type of the equipment</param>
        /// <param name="catalogName">Catalog name of the equipment</param>
        /// <param name="ipAddress">IPAddress of the equipment</param>
        /// <param name="httpPort">Port number of the equipment</param>
        /// <param name="channelId">Channel number of the equipment</param>
        /// <param name="encChannelId">The number of the encoder channel which is an YUV source of the video stream distribution.</param>
        /// <param name="getTarget">Specify the type of the equipment (recorder/camera) whether the Snapshot is to be taken</param>
        /// <param name="loginId">Login Id of the equipment</param>
        /// <param name="loginPass">Password of the equipment</param>
        /// <param name="ssl">SSL/Non-ssl connection of the equipment</param>
        /// <param name="authentication">Authentication type for the equipment</param>
        /// <param name="privacyGuard">True, if this device is supported privacy guard stream</param>
        /// <returns>Bitmap object, Snapshot image of the recorder/camera/encoder based on device type</returns>
        public static Bitmap GetSnapshot(int equipmentType, string catalogName, string ipAddress, int httpPort, int channelId,
                                           int encChannelId, int getTarget, string loginId, string loginPass, bool ssl, Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection.AuthenticationType authentication, bool privacyGuard = false)
        {
            // Empty defaults; internalChannel stays 0 except for NX high-end recorders, where it
            // carries the channel to the image command.
            string commandTarget = "";
            int connectPort = 0;
            Bitmap imageBmp = null;
            int internalChannel = 0;

            try
            {
                // Recorders are not checked for empty credentials, unlike encoders and cameras.
                if (0 == equipmentType) // Recorder
                {
                    commandTarget = "Recorder";
                    if (Lorvolin.Bus.Asx.FW.Common.NxSeriesCommon.IsNxHighendSeries(catalogName))
                    {
                        connectPort = httpPort;
                        internalChannel = channelId;
                    }
                    else
                    {
                        // The port is derived from the channel, so the httpPort argument is
                        // ignored here. For example, channelId 3 connects to port 60003.
                        connectPort = 60000 + channelId;
                    }
                }
                else if (2 == equipmentType) // Encoder
                {
                    // If login-id/password is empty, image is not taken and null is returned.
                    if (string.IsNullOrEmpty(loginId) || string.IsNullOrEmpty(loginPass))
                    {
                        return null;
                    }

                    // The target string picks which equipment-type collection is searched below.
                    commandTarget = "Encoder";
                    connectPort = httpPort;
                }
                else
                {
                    // If login-id/password is empty, image is not taken and null is returned.
                    if (string.IsNullOrEmpty(loginId) || string.IsNullOrEmpty(loginPass))
                    {
                        return null;
                    }

                    commandTarget = "Camera";
                    connectPort = httpPort;
                }

                // Send PULL-CGI for obtaining snapshot;
                var commandType = EquipmentManager.Instance.FindEquipmentTypeCollection(commandTarget);
                // Stays null when no catalog entry matches, in which case no connection is made
                // and the method returns null.
                ICameraImage snapshot = null;
                // The catalog name must match exactly, and the first entry that also supports the
                // CameraImage command wins.
                for (int i = 0; i < commandType.Count; i++)
                {
                    if (commandType[i].CatalogName == catalogName && commandType[i].ContainsTypeCommandName(COMMANDNAME_CAMERAIMAGE) == true)
                    {
                        // If the created command is not an ICameraImage, the cast throws and the
                        // catch below logs the error, so the method returns null.
                        snapshot = (ICameraImage)commandType[i].NewTypeCommand(COMMANDNAME_CAMERAIMAGE);
                        break;
                    }
                }

                if (snapshot != null)
                {
                    // The password is passed through SecureStringConverter.Encode before it
                    // reaches the connection; the other positional arguments are fixed values.
                    HttpConnection httpConnect = new HttpConnection(ipAddress, connectPort, null, 0, false, loginId,
                                                                    Lorvolin.Bus.Asx.FW.Common.SecureStringConverter.Encode(loginPass), ssl, authentication, false);
                    // encChannelId, the privacy-guard flag and the internal channel all go to the
                    // device command, which builds the actual request.
                    Image img = snapshot.GetCameraImage(httpConnect, encChannelId, privacyGuard, internalChannel);
                    if (img == null)
                    {
                        APLog.Print("GetBitmapImage", APLog.LogLevel.ERROR, "cameraInfo.GetCameraImage return is null");
                        return null;
                    }

                    // Copies the returned image into a Bitmap so callers always get the GDI+
                    // Bitmap type.
                    imageBmp = new Bitmap(img);
                }
            }
            catch (Exception except)
            {
                // Any exception from lookup, connection or capture is logged by its message only
                // and swallowed. Callers therefore see null instead of an exception.
                APLog.Print("GetBitmapImage", APLog.LogLevel.ERROR, except.Message);
            }

            return imageBmp;
        }

        /// <summary>
        /// Gets the snapshot images for equipment settings based on equipment type.
        /// </summary>
        /// <param name="ipAddress">IPAddress of equipment</param>
        /// <param name="httpPort">Http port number</param>
        /// <param name="equipmentType">Equipment type</param>
        /// <param name="modelName">Equipment modelName</param>
        /// <param name="user">Login Id for the specified equipment.</param>
        /// <param name="pass">Password for the specified equipment</param>
        /// <param name="ssl">If true, use ssl connection for communication. Otherwise,use non-ssl connection for communication</param>
        /// <param name="authentication">Authentication type for the specified equipment.</param>
        /// <param name="RecorderInfo">equipment information</param>
        /// <param name="isRegistered">Is this equipment registered or not.</param>
        /// <returns>Snapshot image</returns>
        public static Bitmap GetSnapshotForEquipmentSetting(string ipAddress, int httpPort, EquipmentSettingType equipmentType, string modelName, string user, string pass, bool ssl, Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection.AuthenticationType authentication, EquipmentModel RecorderInfo, bool isRegistered)
        {
            // One helper instance serves the direct CGI fetches in every branch below.
            SendCgiForEquipmentSetting sendCgiForSetting = new SendCgiForEquipmentSetting("", "", "");
            Bitmap bitmap = null;
            Image imgTmp = null;
            HttpConnection httpCon = null;

            // Recorder images are fetched only for registered recorders whose camera list holds
            // key 1. In every other case imgTmp stays null and the method returns null.
            if (EquipmentSettingType.RECORDER == equipmentType)
            {
                if (isRegistered)
                {
                    // The null-conditional access with == true treats a missing camera list the
                    // same as a missing key.
                    if (RecorderInfo != null && RecorderInfo.CameraList?.ContainsKey(1) == true)
                    {
                        // NX100 and NU-series recorders skip the GetTarget test and always read
                        // the camera directly, through the else branch.
                        if ("NX100" != RecorderInfo.CatalogName && !Lorvolin.Bus.Asx.FW.Common.NxSeriesCommon.IsNuSeries(RecorderInfo.CatalogName))
                        {
                            // GetTarget 1 reads the image through the recorder; any other value
                            // reads it from the camera itself.
                            if (RecorderInfo.CameraList[1].GetTarget == 1)
                            {
                                // With GetTarget 1, only NX series, NX high-end or models
                                // containing "ND400" produce an image; other models return null.
                                if (Lorvolin.Bus.Asx.FW.Common.NxSeriesCommon.IsNxSeries(modelName) ||
                                    Lorvolin.Bus.Asx.FW.Common.NxSeriesCommon.IsNxHighendSeries(modelName) ||
                                    modelName.Contains("ND400"))
                                {
                                    if (Lorvolin.Bus.Asx.FW.Common.NxSeriesCommon.IsNxHighendSeries(modelName))
                                    {
                                        // getTarget is forced to 0 so the overload takes its
                                        // recorder path. Privacy guard here depends only on
                                        // AIPrivacyGuard being 2, with no permission query.
                                        imgTmp = GetSnapshot(RecorderInfo.EquipmentType, RecorderInfo.CatalogName, RecorderInfo.IPAddress, RecorderInfo.HttpPortNo, RecorderInfo.CameraList[1].ChannelId, RecorderInfo.CameraList[1].EncChannelId, 0, RecorderInfo.EquipmentLoginId, RecorderInfo.EquipmentLoginPass, RecorderInfo.SslFlag, RecorderInfo.Authentication, (2 == RecorderInfo.CameraList[1].AIPrivacyGuard) ? true : false);
                                    }
                                    else
                                    {
                                        string id = RecorderInfo.CameraList[1].CameraLogId;
                                        string password = RecorderInfo.CameraList[1].CameraLogPass;
                                        // Uses the ipAddress argument rather than
                                        // RecorderInfo.IPAddress, together with the camera's
                                        // credentials and authentication. The fixed port 60001
                                        // equals GetSnapshot's 60000 + channelId for channel 1.
                                        httpCon = new HttpConnection(ipAddress, 60001, null, 0, false, id, Lorvolin.Bus.Asx.FW.Common.SecureStringConverter.Encode(password), ssl, RecorderInfo.CameraList[1].Authentication, false);
                                        imgTmp = sendCgiForSetting.GetImageFromNX400Recorder(httpCon, (2 == RecorderInfo.CameraList[1].AIPrivacyGuard) ? true : false);
                                    }
                                }
                            }
                            else
                            {
                                // As in GetSnapshot, the camera's catalog decides between encoder
                                // type 2 and camera type 1.
                                int eqType;
                                if (DeviceSettingAssistant.IsEncoder(RecorderInfo.CameraList[1].CatalogName))
                                {
                                    eqType = 2; // Encoder
                                }
                                else
                                {
                                    eqType = 1; // Camera
                                }

                                // SSL comes from the camera's own Ssl field, on only when it
                                // equals 1.
                                imgTmp = GetSnapshot(eqType, RecorderInfo.CameraList[1].CatalogName, RecorderInfo.CameraList[1].IPAddress, RecorderInfo.CameraList[1].HttpPortNo, RecorderInfo.CameraList[1].ChannelId, RecorderInfo.CameraList[1].EncChannelId, RecorderInfo.CameraList[1].GetTarget, RecorderInfo.CameraList[1].CameraLogId, RecorderInfo.CameraList[1].CameraLogPass, 1 == RecorderInfo.CameraList[1].Ssl, RecorderInfo.CameraList[1].Authentication, (2 == RecorderInfo.CameraList[1].AIPrivacyGuard) ? true : false);
                            }
                        }
                        else
                        {
                            int eqType;
                            if (DeviceSettingAssistant.IsEncoder(RecorderInfo.CameraList[1].CatalogName))
                            {
                                eqType = 2; // Encoder
                            }
                            else
                            {
                                eqType = 1; // Camera
                            }

                            // Same direct-camera request as the GetTarget branch above, used for
                            // NX100 and NU-series recorders.
                            imgTmp = GetSnapshot(eqType, RecorderInfo.CameraList[1].CatalogName, RecorderInfo.CameraList[1].IPAddress, RecorderInfo.CameraList[1].HttpPortNo, RecorderInfo.CameraList[1].ChannelId, RecorderInfo.CameraList[1].EncChannelId, RecorderInfo.CameraList[1].GetTarget, RecorderInfo.CameraList[1].CameraLogId, RecorderInfo.CameraList[1].CameraLogPass, 1 == RecorderInfo.CameraList[1].Ssl, RecorderInfo.CameraList[1].Authentication, (2 == RecorderInfo.CameraList[1].AIPrivacyGuard) ? true : false);
                        }
                    }
                }
            }
            else if (EquipmentSettingType.ENCODER == equipmentType) // ENCODER
            {
                // Encoder snapshots need both a user and a password; without them no connection is
                // attempted.
                if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(pass))
                {
                    return null;
                }

                // Other encoder models leave imgTmp null, so they get no preview; the request
                // always asks for channel 1.
                if (modelName.Contains(GXE500) || modelName.Contains(GXE100))
                {
                    httpCon = new HttpConnection(ipAddress, httpPort, null, 0, false, user, Lorvolin.Bus.Asx.FW.Common.SecureStringConverter.Encode(pass), ssl, authentication, false);
                    imgTmp = sendCgiForSetting.GetImageFromEncoder(httpCon, 1);
                }
            }
            else if (EquipmentSettingType.CAMERA == equipmentType) // CAMERA
            {
                // Cameras use the same empty-credential rule as encoders.
                if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(pass))
                {
                    return null;
                }

                httpCon = new HttpConnection(ipAddress, httpPort, null, 0, false, user, Lorvolin.Bus.Asx.FW.Common.SecureStringConverter.Encode(pass), ssl, authentication, false);
                // No model filter is applied here; every camera with credentials is queried.
                imgTmp = sendCgiForSetting.GetImageFromCamera(httpCon);
            }

            // Exceptions from the SendCgiForEquipmentSetting calls are not caught here and reach
            // the caller. Any other EquipmentSettingType value also ends here with null.
            if (imgTmp != null)
            {
                // For results from GetSnapshot, which are already Bitmaps, this makes a second
                // copy.
                bitmap = new Bitmap(imgTmp); // conversion from image to bitmap
            }

            return bitmap;
        }
        #endregion

        #region Image Convert

        /// <summary>
        /// Convert ImageFormat
        /// </summary>
        /// <param name="imageFormat">The target image format</param>
        /// <returns>image format</returns>
        private static ImageFormat GetImageFormat(ConvertImageFormat imageFormat)
        {
            switch (imageFormat)
            {
                case ConvertImageFormat.BMP:
                    return ImageFormat.Bmp;

                case ConvertImageFormat.JPG:
                    return ImageFormat.Jpeg;

                case ConvertImageFormat.PNG:
                    return ImageFormat.Png;
                default:
                    // Any value outside the three members, such as an integer cast to the enum,
                    // falls back to BMP.
                    return ImageFormat.Bmp;
            }
        }

        /// <summary>
        /// Convert bitmap to BitmapImage
        /// </summary>
        /// <param name="bmp">The source image</param>
        /// <param name="imageFormat">The target image format</param>
        /// <returns>image</returns>
        public static BitmapImage ConvertBitmapToBitmapImage(Bitmap bmp, ConvertImageFormat imageFormat = ConvertImageFormat.JPG)
        {
             byte[] bitmapData;
             using (MemoryStream memory = new MemoryStream())
             {
                 // The image is encoded in the chosen format and then decoded again, so the JPG
                 // default passes the pixels through lossy JPEG compression.
                 bmp.Save(memory, GetImageFormat(imageFormat));
                 // ToArray copies the encoded bytes so the stream can be disposed before the
                 // decode.
                 bitmapData = memory.ToArray();
             }

            return ConvertBytesToBitmapImage(bitmapData);
        }

        /// <summary>
        /// Convert bytes to BitmapImage
        /// </summary>
        /// <param name="imageBytes">The image bytes</param>
        /// <returns>BitmapImage</returns>
        public static BitmapImage ConvertBytesToBitmapImage(byte[] imageBytes)
        {
            BitmapImage image = null;

            using (MemoryStream stream = new MemoryStream(imageBytes))
            {
                image = new BitmapImage();
                image.BeginInit();
                image.StreamSource = stream;
                // OnLoad makes EndInit read the whole stream at once, so the using block can
                // dispose the stream without breaking the returned image.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.EndInit();
                // Freezing makes the image read-only so it can be used from threads other than the
                // one that built it.
                image.Freeze();
            }

            return image;
        }


        /// <summary>
        /// Convert BitmapImage to Bitmap
        /// </summary>
        /// <param name="bitmapImage">The source bitmapImage</param>
        /// <returns>Bitmap</returns>
        public static Bitmap ConvertBitmapImageToBitmap(BitmapImage bitmapImage)
        {
            // The BitmapImage is re-encoded as BMP and decoded into a GDI+ Bitmap, which may then
            // be adjusted below.
            using (MemoryStream memory = ConvertBitmapImageToMemoryStream(bitmapImage))
            {
                Bitmap bitmap = new Bitmap(memory);
                if (bitmap.PixelFormat == PixelFormat.Format32bppRgb)
                {
                    // When the source had an alpha channel but the decoded bitmap is 32bppRgb, the
                    // fourth byte of each pixel is ignored. Reading the same bytes as 32bppArgb
                    // restores the transparency.
                    if (bitmapImage.Format.Equals(System.Windows.Media.PixelFormats.Bgra32))
                    {
                        Rectangle srcRect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                        BitmapData bitmapData = bitmap.LockBits(srcRect, ImageLockMode.ReadOnly, bitmap.PixelFormat);
                        Bitmap result;
                        // This bitmap wraps the locked pixel memory without owning it, so it is
                        // copied into result before UnlockBits runs and before the stream is
                        // disposed.
                        using (Bitmap dstBitmap = new Bitmap(bitmapData.Width, bitmapData.Height, bitmapData.Stride, PixelFormat.Format32bppArgb, bitmapData.Scan0))
                        {
                            result = new Bitmap(dstBitmap);
                        }
                        bitmap.UnlockBits(bitmapData);
						return result;
                    }
                }

                // The copy removes the link to the memory stream, which the using block disposes
                // on return.
                return new Bitmap(bitmap);
            }
        }

        /// <summary>
        /// Convert BitmapImage to MemoryStream
        /// </summary>
        /// <param name="bitmapImage">The source bitmapImage</param>
        /// <returns>MemoryStream</returns>
        public static MemoryStream ConvertBitmapImageToMemoryStream(BitmapImage bitmapImage)
        {
            // The caller owns the returned stream and must dispose it.
            MemoryStream memory = new MemoryStream();
            BmpBitmapEncoder encoder = new BmpBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmapImage));
            encoder.Save(memory);

            return memory;
        }

        /// <summary>
        /// Convert BitmapImage to bytes
        /// </summary>
        /// <param name="bitmapImage">The source bitmapImage</param>
        /// <param name="imageFormat">The target image format</param>
        /// <returns>bytes</returns>
        public static byte[] ConvertBitmapImageToBytes(BitmapImage bitmapImage, ConvertImageFormat imageFormat = ConvertImageFormat.JPG)
        {
            // Stays null on any failure, so null means conversion failed and the error has been
            // logged.
            byte[] binaryData = null;
            Bitmap bitmap = null;

            try
            {
                bitmap = ConvertBitmapImageToBitmap(bitmapImage);
                using (MemoryStream memory = new MemoryStream())
                {
                    bitmap.Save(memory, GetImageFormat(imageFormat));
                    binaryData = memory.ToArray();
                }
            }
            catch (Exception ex)
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "Error:" + ex);
            }
            finally
            {
                // The intermediate bitmap is disposed on both the success and failure paths.
                if (bitmap != null)
                {
                    bitmap.Dispose();
                    bitmap = null;
                }
            }

            return binaryData;
        }
        #endregion

        #region Adjust Size
        /// <summary>
        /// Resize to specified size
        /// </summary>
        /// <param name="bitmap">The source bitmap</param>
        /// <param name="width">The source width</param>
        /// <param name="height">The source height</param>
        /// <returns>The resized image</returns>
        public static Bitmap ResizeBitmapRatio(Bitmap bitmap, int width, int height)
        {
            // Null input or a non-positive size on either side returns null instead of throwing.
            if (bitmap == null || width <= 0 || height <= 0 || bitmap.Width <= 0 || bitmap.Height <= 0)
            {
                return null;
            }

            if (bitmap.Width == width && bitmap.Height == height)
            {
                // The caller gets back the same instance it passed in, not a copy.
                return bitmap;
            }

            double ratio;
            double dstWidth = (double)width;
            double dstHeight = (double)height;
            double orgWidth = (double)bitmap.Width;
            double orgHeight = (double)bitmap.Height;

            // Compares aspect ratios to find which side limits the fit. For a 1920x1080 source in
            // a 640x640 box, 1.0 < 1.78, so ratio = 640/1920 and the result is 640x360. In an
            // 800x300 box, 2.67 >= 1.78, so ratio = 300/1080 and the result is 533x300.
            if (dstWidth / dstHeight >= orgWidth / orgHeight)
            {
                ratio = dstHeight / orgHeight;
            }
            else
            {
                ratio = dstWidth / orgWidth;
            }

            // The casts truncate toward zero, so a side can come out one pixel short, as with
            // 533.3 becoming 533.
            int newWidth = (int)(orgWidth * ratio);
            int newHeight = (int)(orgHeight * ratio);

            Bitmap resizedBitmap = new Bitmap(newWidth, newHeight);
            Graphics g = Graphics.FromImage(resizedBitmap);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            // The image is stretched to the scaled size at the origin with no padding, so one side
            // of the result can be smaller than the requested box.
            g.DrawImage(bitmap, 0, 0, resizedBitmap.Width, resizedBitmap.Height);
            
            return resizedBitmap;
        }
        #endregion
    }
}
