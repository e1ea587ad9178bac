/*
 * Holds the program's list of connections and list of sources, plus which entry of each is
 * selected, and persists them as Config.xml in the application's startup folder through Srl. Open
 * waits for the file to be free, deserializes a full instance and copies its lists and indices
 * into this one. Save serializes the current instance back to the same path. The selection setters
 * store -1 for an index past the end of its list, so Open must assign the lists before the
 * indices.
 */
namespace GarnoMex
{
    using Kcms.Functions;
    using Kcms.Serialization;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class CfgGarnoMex
    {
        /// <summary>
        /// -1 means no connection is selected; the same convention holds for idxSelSrc.
        /// </summary>
        private int idxSelCnn;
        private int idxSelSrc;
        private string ArqCfg;
        private List<CfgConnection> connections;
        private List<CfgSource> sources;

        public CfgGarnoMex()
        {
            this.idxSelCnn = -1;
            this.idxSelSrc = -1;
            this.Connections = new List<CfgConnection>();
            this.Sources = new List<CfgSource>();
            this.ArqCfg = Application.StartupPath + @"\Config.xml";
        }

        public void Open()
        {
            try
            {
                // Polls every 100 ms until Files.InUse reports the file free, calling DoEvents so
                // the UI keeps processing messages while it waits.
                bool inUse;
                do
                {
                    inUse = Files.InUse(this.ArqCfg);
                    if (inUse)
                    {
                        System.Threading.Thread.Sleep(100);
                        Application.DoEvents();
                    }
                }
                while (inUse);
                CfgGarnoMex stored = (CfgGarnoMex)Srl.Deserialize(this.ArqCfg, typeof(CfgGarnoMex));
                this.Connections = stored.Connections;
                this.Sources = stored.Sources;
                // The lists are copied first because these setters validate the index against the
                // current list Count.
                this.SelectedIdxCnn = stored.SelectedIdxCnn;
                this.SelectedIdxSrc = stored.SelectedIdxSrc;
            }
            catch
            {
                // On any failure only the connection list and its selection are reset; Sources and
                // the source index keep whatever values they held before.
                this.Connections = new List<CfgConnection>();
                this.SelectedIdxCnn = -1;
            }
        }

        public void Save()
        {
            Srl.Serialize(this.ArqCfg, this);
        }

        public List<CfgSource> Sources
        {
            get
            {
                return this.sources;
            }
            set
            {
                this.sources = value;
            }
        }

        public List<CfgConnection> Connections
        {
            get
            {
                return this.connections;
            }
            set
            {
                this.connections = value;
            }
        }

        public int SelectedIdxCnn
        {
            get
            {
                return this.idxSelCnn;
            }
            set
            {
                // Example: with 3 connections, a value of 3 gives 4 > 3 and stores -1, while 2 is
                // stored as given; any value below Count, including -1, passes unchanged.
                if (value + 1 > this.Connections.Count)
                {
                    this.idxSelCnn = -1;
                }
                else
                {
                    this.idxSelCnn = value;
                }
            }
        }

        public int SelectedIdxSrc
        {
            get
            {
                return this.idxSelSrc;
            }
            set
            {
                if (value + 1 > this.Sources.Count)
                {
                    this.idxSelSrc = -1;
                }
                else
                {
                    this.idxSelSrc = value;
                }
            }
        }

        public CfgConnection SelectedCnn
        {
            get
            {
                // With no selection (-1) the List indexer throws ArgumentOutOfRangeException, so
                // callers set a valid index before reading this.
                return this.Connections[this.SelectedIdxCnn];
            }
        }

        public CfgSource SelectedSrc
        {
            get
            {
                return this.Sources[this.SelectedIdxSrc];
            }
        }
    }
}
