/*
 * Holds an alias and source location pair, defaulting to the alias Updates and a network share
 * path; Assign overwrites both values from another instance.
 */
namespace GarnoMex
{
    public class CfgSource
    {
        string _alias;
        string _source;
        public CfgSource()
        {
            Alias = "Updates";
            Source = "\\\\Servidor\\Updates";
        }
        public void Assign(CfgSource c)
        {
            this.Alias = c.Alias;
            this.Source = c.Source;
        }
        public string Alias { get => _alias; set => _alias = value; }
        public string Source { get => _source; set => _source = value; }
    }
}
