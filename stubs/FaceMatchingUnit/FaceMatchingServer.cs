// Stand-in for the face-matching unit (FM unit) that PersonRegist (032) reaches. Answers, on 127.0.0.1, the
// JSON POSTs to /fmapi/* that PersonRegist sends, from its own state (version, interface and system info, areas,
// registered faces); the result goes in the X-Status header ("0" done, "1" refused). The unit's real formats
// are not in the repository: these are the plainest reading of PersonRegist's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;

namespace FaceMatchingUnit
{
    public class FaceMatchingServer : IDisposable
    {
        //faces one person can have (PersonRegist's UCRegistFaceImage.MAX_FACE_REGIST)
        public const int MaxFacesPerPerson = 5;

        private HttpListener _listener;
        private readonly JavaScriptSerializer _json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };

        /// <summary>Port (set before Start; 0 picks a free one).</summary>
        public int Port { get; set; }
        public string Version { get; set; } = "6.04";
        public string InterfaceVersion { get; set; } = "2.0";
        public int MaxRegist { get; set; } = 1000;
        /// <summary>Areas (id, name); with any, the entrance manager is on.</summary>
        public List<KeyValuePair<string, string>> Areas { get; } = new List<KeyValuePair<string, string>>();
        public List<RegisteredFace> Faces { get; } = new List<RegisteredFace>();

        public FaceMatchingServer(int port = 0)
        {
            Port = port;
        }

        public void Start()
        {
            if (Port == 0)
            {
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                Port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
            }
            _listener = new HttpListener();
            _listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            _listener.Start();
            new Thread(Loop) { IsBackground = true, Name = "FaceMatchingUnit" }.Start();
        }

        public void Dispose()
        {
            try { _listener?.Close(); } catch (ObjectDisposedException) { }
        }

        private void Loop()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string status = "1";
                object reply = null;
                Dictionary<string, object> request = null;
                try
                {
                    using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        request = _json.Deserialize<Dictionary<string, object>>(reader.ReadToEnd());
                    }
                }
                catch (ArgumentException) { }
                if (request != null && Str(request, "check_key") == CheckKey(context.Request.Url.Host))
                {
                    lock (Faces)
                    {
                        reply = Answer(context.Request.Url.AbsolutePath, request);
                    }
                    status = reply == null ? "1" : "0";
                }
                context.Response.Headers["X-Status"] = status;
                byte[] body = Encoding.UTF8.GetBytes(reply == null ? "{}" : _json.Serialize(reply));
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        //The key PersonRegist sends: SHA-256 (lower-case hex) of the address it connects to.
        private static string CheckKey(string host)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(host))).Replace("-", "").ToLowerInvariant();
            }
        }

        private static string Str(Dictionary<string, object> request, string key)
        {
            object value;
            return request.TryGetValue(key, out value) ? value as string : null;
        }

        private static object Item(string key, object val)
        {
            return new Dictionary<string, object> { { "key", key }, { "val", val } };
        }

        //The reply of a path, or null when refused.
        private object Answer(string path, Dictionary<string, object> request)
        {
            string personId = Str(request, "rt_alarm_matching_info_id");
            switch (path)
            {
                case "/fmapi/get_version":
                    return new { version = Version };
                case "/fmapi/get_interface_info":
                    return new { if_ver = InterfaceVersion };
                case "/fmapi/get_system_info":
                    return new { system_info = new[] { Item("rtalarm.maxregist", MaxRegist.ToString()), Item("entrance_manager.enable", Areas.Count > 0 ? "1" : "0") } };
                case "/fmapi/get_area_info":
                    return new { area_info = Areas.Select(a => new { area_id = a.Key, area_name = a.Value }).ToArray() };
                case "/fmapi/get_face_list":
                    return new
                    {
                        face_info = Faces.Where(f => personId == null || f.PersonId == personId).Select(f => new
                        {
                            rt_alarm_matching_info_id = f.PersonId, face_id = f.FaceId, name = f.Name, area_id = f.AreaId,
                            eyes_point = f.EyesPoint, face_position = f.FacePosition,
                        }).ToArray()
                    };
                case "/fmapi/regist_face":
                    return Regist(personId, request);
                default:
                    return null;
            }
        }

        //A new person (no id; refused past MaxRegist persons) or one more face of a person (refused past MaxFacesPerPerson).
        private object Regist(string personId, Dictionary<string, object> request)
        {
            byte[] image;
            try
            {
                image = Convert.FromBase64String(Str(request, "face_image") ?? "");
            }
            catch (FormatException)
            {
                return null;
            }
            if (image.Length == 0)
            {
                return null;
            }
            RegisteredFace first = Faces.FirstOrDefault(f => f.PersonId == personId);
            if (personId == null)
            {
                if (Faces.Select(f => f.PersonId).Distinct().Count() >= MaxRegist)
                {
                    return null;
                }
                personId = (Faces.Select(f => int.Parse(f.PersonId)).DefaultIfEmpty(0).Max() + 1).ToString();
                first = new RegisteredFace { Name = Str(request, "name"), AreaId = Str(request, "area_id") };
            }
            else if (first == null || Faces.Count(f => f.PersonId == personId) >= MaxFacesPerPerson)
            {
                return null;
            }
            RegisteredFace face = new RegisteredFace
            {
                PersonId = personId, FaceId = (Faces.Count + 1).ToString(), Name = first.Name, AreaId = first.AreaId,
                Image = image, EyesPoint = Str(request, "eyes_point"), FacePosition = Str(request, "face_position"),
            };
            Faces.Add(face);
            return new { rt_alarm_matching_info_id = personId, face_id = face.FaceId };
        }
    }
}
