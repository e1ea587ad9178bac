/*
 * Loads the configuration, shows the selection dialog with it and the command-line arguments, and
 * saves only when that dialog is confirmed.
 */
namespace GarnoMex
{
    using System;

    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            CfgGarnoMex config = new CfgGarnoMex();
            config.Open();
            frmSelCfg frm = new frmSelCfg(args);
            frm.Config = config;
            if (frm.Confirmed())
            {
                config.Save();
            }
        }
    }
}
