/*
 * Shared settings and helpers for running the OpenSSL command line. They cover where the
 * executable, config file, key, temp and PFX folders are, the limits used to check passphrases and
 * certificate fields, and how passphrases reach OpenSSL. RunOpenSSL starts one OpenSSL process per
 * call, feeds optional standard input and returns the exit code and standard output. To pass a
 * passphrase, a caller gets a pipe name from PassingPassphraseOnPipeAsync, turns it into a path
 * with PipePath, and puts that path in a -passin or -passout file: argument. Each pipe serves a
 * single read, so every passphrase option in a command needs its own pipe.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using Lorvolin.Bus.Asx.FW.RegistryLib;

namespace CertificateTool
{
    /// <summary>
    /// 共通定義（OpenSSLのパス、入力制限、パスフレーズの受け渡し）
    /// </summary>
    public static class Common
    {
        //ツールのフォルダ
        private static string ToolDir
        {
            // Uses the folder of the assembly file rather than the working directory, so the
            // bundled paths follow wherever the tool is installed.
            get { return Path.GetDirectoryName(typeof(Common).Assembly.Location); }
        }

        //同梱OpenSSL（git\usr）のフォルダ
        public static string OpenSSLDir
        {
            get { return Path.Combine(ToolDir, "git", "usr"); }
        }

        /// <summary>
        /// OpenSSLの実行ファイル。同梱のものが無い環境（Windows以外）ではPATH上のopensslを使う
        /// </summary>
        public static string OpenSSLExePath
        {
            get
            {
                string path = Path.Combine(OpenSSLDir, "bin", "openssl.exe");
                // Falls back to the bare name, which process start resolves through PATH because
                // UseShellExecute is false.
                return File.Exists(path) ? path : "openssl";
            }
        }

        /// <summary>
        /// OpenSSLの設定ファイル。同梱のものが無い環境ではシステムの設定ファイルを使う
        /// </summary>
        public static string OpenSSLConfigPath
        {
            get
            {
                string path = Path.Combine(OpenSSLDir, "ssl", "openssl.cnf");
                // Without the bundled config file, the fixed system path is returned whether or
                // not it exists.
                return File.Exists(path) ? path : "/etc/ssl/openssl.cnf";
            }
        }

        //証明書署名要求用の秘密鍵の保存先（git/usr/ssl/private/）
        public static string KeyDir
        {
            // Ends with a separator so callers can append a file name by plain concatenation, as
            // GenRSA does with a random file name; SaveDir and SavePFXDir follow the same rule.
            get { return Path.Combine(OpenSSLDir, "ssl", "private") + Path.DirectorySeparatorChar; }
        }

        //一時ファイル（自己署名用の鍵・証明書）の保存先
        public static string SaveDir
        {
            get { return Path.Combine(Path.GetTempPath(), "CertificateTool") + Path.DirectorySeparatorChar; }
        }

        //PFXファイルの保存先（外部接続設定が参照する場所）
        public static string SavePFXDir
        {
            get
            {
                // The folder under common application data is the relative path returned by
                // RegistryMove.FileMoveInstallPass for the two candidate paths.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    RegistryMove.FileMoveInstallPass(Path.Combine("Lorvolin", "ASM300", "cert"), Path.Combine("garsaVik", "ASM300", "cert")))
                    + Path.DirectorySeparatorChar;
            }
        }

        //PFXファイル名
        public const string PFXFileName = "ase333.pfx";

        //証明書署名要求の既定ファイル名
        public const string CSRDefName = "CertSignReq.pem";

        //自己署名証明書の有効期間（日）
        public const int DaysSelfCert = 3650;

        //RSA鍵長
        public const int RSAKeyBits = 2048;

        //パスフレーズ長（OpenSSLの制限：4～1023文字）
        public const int PassLengthMin = 4;
        /// <summary>
        /// Both limits are inclusive: EnterPasswordWindow rejects 3 characters but accepts 4, and
        /// accepts 1023 but rejects 1024.
        /// </summary>
        public const int PassLengthMax = 1023;

        //証明書情報の禁則文字（-subjの区切り文字と印字可能ASCII以外）
        public const string CertInfoProhibitChars = @"[^\x20-\x7E]|[/\\""=+]";
        //国名の禁則文字（英字以外）
        public const string CertInfoProhibitChars_Country = @"[^A-Za-z]";

        //証明書情報の最小文字数
        public const int CertInfoLengthMinCN = 1;
        /// <summary>
        /// The country needs at least two characters and the common name at least one; ST, L, O and
        /// OU may be empty.
        /// </summary>
        public const int CertInfoLengthMinC = 2;
        public const int CertInfoLengthMinST = 0;
        public const int CertInfoLengthMinL = 0;
        public const int CertInfoLengthMinO = 0;
        public const int CertInfoLengthMinOU = 0;

        /// <summary>
        /// OpenSSLを実行し、終了コードを返す（input：標準入力に渡す文字列、output：標準出力）
        /// </summary>
        public static int RunOpenSSL(string args, string input, out string output)
        {
            using (Process proc = new Process())
            {
                proc.StartInfo.FileName = OpenSSLExePath;
                proc.StartInfo.Arguments = args;
                proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.RedirectStandardInput = true;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.Start();
                if (input != null)
                {
                    proc.StandardInput.Write(input);
                }
                // Closing standard input, even when nothing was written, gives OpenSSL end of
                // input; a command reading stdin, such as x509 fed a PEM by GetExpireDate, would
                // otherwise wait forever.
                proc.StandardInput.Close();
                // Output is read to the end before WaitForExit so that a full stdout pipe cannot
                // stall the child while this side waits for it to exit; standard error is not
                // redirected.
                output = proc.StandardOutput.ReadToEnd();
                proc.WaitForExit();
                return proc.ExitCode;
            }
        }

        /// <summary>
        /// C library mkfifo, called only on Unix-like systems to create a FIFO file; SetLastError
        /// lets the failure code be read through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("libc", SetLastError = true)]
        private static extern int mkfifo(string path, uint mode);

        private static bool IsUnix
        {
            get { return Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX; }
        }

        /// <summary>
        /// パイプ名からOpenSSLに渡すパスを作る
        /// </summary>
        public static string PipePath(string pipeName)
        {
            // On Unix the pipe is a FIFO file in the temp folder; on Windows it is a named pipe
            // path, e.g. name X becomes \\.\pipe\X, which OpenSSL opens like a file.
            if (IsUnix)
            {
                return Path.Combine(Path.GetTempPath(), pipeName);
            }
            return @"\\.\pipe\" + pipeName;
        }

        /// <summary>
        /// パスフレーズを一度だけ読ませるパイプを作り、そのパイプ名を返す。
        /// 読み手（OpenSSL）が開くとパスフレーズを書き込み、パイプを閉じる
        /// </summary>
        public static string PassingPassphraseOnPipeAsync(string passphrase)
        {
            // A GUID in N format (32 hex digits, no hyphens) makes each name unique, so one
            // command can have several pipes open at once.
            string pipeName = "CertificateTool_" + Guid.NewGuid().ToString("N");
            // The trailing newline ends the first line, which is what OpenSSL's file: source reads
            // as the passphrase.
            byte[] data = Encoding.UTF8.GetBytes(passphrase + "\n");
            if (IsUnix)
            {
                string path = PipePath(pipeName);
                // The mode is parsed from octal 600, giving 384: read and write for the owner
                // only.
                if (mkfifo(path, Convert.ToUInt32("600", 8)) != 0)
                {
                    throw new IOException("mkfifo failed: " + Marshal.GetLastWin32Error());
                }
                // Opening a FIFO for writing blocks until a reader opens it, so the write runs on
                // a pool thread and the name is returned at once. The FIFO file is deleted after
                // the write or when it throws.
                Task.Run(() =>
                {
                    try
                    {
                        using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Write))
                        {
                            fs.Write(data, 0, data.Length);
                        }
                    }
                    finally
                    {
                        File.Delete(path);
                    }
                });
            }
            else
            {
                // Created before returning so the pipe exists when OpenSSL opens it; one instance
                // allows one client. The task waits for that connection, writes, waits for the
                // reader to drain, then disposes the server.
                NamedPipeServerStream server = new NamedPipeServerStream(pipeName, PipeDirection.Out, 1);
                Task.Run(() =>
                {
                    using (server)
                    {
                        server.WaitForConnection();
                        server.Write(data, 0, data.Length);
                        server.WaitForPipeDrain();
                    }
                });
            }
            return pipeName;
        }
    }
}
