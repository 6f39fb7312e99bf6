/*
 * Wraps an ASM300PluginSDK plugin server: the constructor creates and registers it, and the three
 * public methods pass external CGI messages, setting changes and scaling changes to it, returning
 * its integer result. The server is released either by DelAsmPluginWcfObjectControl, which closes
 * it and ignores any exception, or by Dispose; both set the field to null, so a second release
 * call does nothing.
 */
using ASM300PluginSDK;
using System;


namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    public class AsmPluginWcfObjectControl : IDisposable
    {
        private ASM300PluginSDK.PluginSDKServer pServer = null;

        public AsmPluginWcfObjectControl()
        {
            pServer = new ASM300PluginSDK.PluginSDKServer();
            // The server is registered here, so each instance is usable as soon as it is
            // constructed.
            pServer.RegisterPluginServer();
        }
        
        public int PluginExternalCGIs(string name, string msg,out string err)
        {
            return pServer.sendExternalCGI(name, msg, out err);
        }

        public int NotifyOfSettingChange(string name)
        {
            return pServer.sendSettingChange(name);
        }

        public int NotifyOfScalingChange(string name, double scale)
        {
            return pServer.sendScalingChange(name, scale);
        }

        public void DelAsmPluginWcfObjectControl()
        {
            try
            {
                if (pServer != null)
                {
                    pServer.Close();
                    pServer = null;
                }
            }
            catch (Exception)
            {

            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (pServer != null)
                {
                    pServer.Dispose();
                    pServer = null;
                }
            }
        }

    }
}
