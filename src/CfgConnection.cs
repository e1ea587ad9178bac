/*
 * Holds one set of database connection settings as six mutable string properties; a new instance
 * starts with every property empty rather than null, and Assign copies all values from another
 * instance.
 */
namespace GarnoMex {
    public class CfgConnection {
        string _alias;
        string _tipodb;
        string _server;
        string _database;
        string _user;
        string _password;
        
        public CfgConnection()
        {
            Alias = "";
            TipoDb = "";
            Server = "";
            DataBase = "";
            User = "";
            Password = "";
        }
        /// <summary>
        /// Overwrites all six properties with those of c, so a null argument throws
        /// NullReferenceException; later changes to c do not affect this instance.
        /// </summary>
        public void Assign(CfgConnection c)
        {
            this.Alias = c.Alias;
            this.TipoDb = c.TipoDb;
            this.DataBase = c.DataBase;
            this.Server = c.Server;
            this.User = c.User;
            this.Password = c.Password;
        }

        public string Alias { get => _alias; set => _alias = value; }
        public string TipoDb { get => _tipodb; set => _tipodb = value; }
        public string Server { get => _server; set => _server = value; }
        public string DataBase { get => _database; set => _database = value; }
        public string User { get => _user; set => _user = value; }
        public string Password { get => _password; set => _password = value; }
    }
}
