/*
 * Adds two Windows Firewall allow rules through netsh when an installer host runs this component:
 * outbound UDP to remote port 50130 and inbound UDP on local port 50131. Uninstall and Rollback
 * delete the same rules, and every netsh call goes through ExecCommand, which runs cmd.exe /c
 * without a window.
 */
using System.ComponentModel;
using System.Configuration.Install;

namespace SetFireWall
{
    [RunInstaller(true)]
    public class setFireWall : Installer
    {
        public override void Install(System.Collections.IDictionary stateSaver)
        {
            // Base install runs first; if it throws, no rules are added.
            base.Install(stateSaver);
            this.ExecCommand("cmd.exe", "/cnetsh advfirewall firewall add rule name=\"AS-P1203B(UDP送信)\" dir=out protocol=udp remoteport=50130 action=allow");
            this.ExecCommand("cmd.exe", "/cnetsh advfirewall firewall add rule name=\"AS-P1203B(UDP受信)\" dir=in protocol=udp localport=50131 action=allow");
        }

        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            // Delete arguments must match Install's names and ports for netsh to find the rules.
            this.ExecCommand("cmd.exe", "/cnetsh advfirewall firewall delete rule name=\"AS-P1203B(UDP送信)\" dir=out protocol=udp remoteport=50130");
            this.ExecCommand("cmd.exe", "/cnetsh advfirewall firewall delete rule name=\"AS-P1203B(UDP受信)\" dir=in protocol=udp localport=50131");
            base.Uninstall(savedState);
        }

        public override void Commit(System.Collections.IDictionary savedState)
        {
            base.Commit(savedState);
        }

        public override void Rollback(System.Collections.IDictionary savedState)
        {
            this.ExecCommand("cmd.exe", "/cnetsh advfirewall firewall delete rule name=\"AS-P1203B(UDP送信)\" dir=out protocol=udp remoteport=50130");
            this.ExecCommand("cmd.exe", "/cnetsh advfirewall firewall delete rule name=\"AS-P1203B(UDP受信)\" dir=in protocol=udp localport=50131");
            base.Rollback(savedState);
        }

        public void ExecCommand(string cmd, string arg)
        {
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = cmd;
            p.StartInfo.Arguments = arg;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardOutput = true;
            p.Start();
            // Waits at most 10 seconds, then disposes whether or not netsh finished; no result
            // reaches the caller.
            p.WaitForExit(10000);
            p.Dispose();
        }
    }
}
