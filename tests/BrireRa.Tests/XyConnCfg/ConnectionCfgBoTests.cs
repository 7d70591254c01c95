using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using BrireRa.DataBase.Env;
using BrireRa.Util.DECrypt;
using BrireRa.Util.General;
using BrireRa.Util.ProjCfg;
using Xunit;
using XyConnCfg.Common;

namespace BrireRa.Tests.XyConnCfg
{
    /// <summary>
    /// XyConnCfg 保存的配置由库(DbCfgHelper)读取
    /// </summary>
    public class ConnectionCfgBoTests
    {
        [Fact]
        public void ConnectionAddedByXyConnCfgIsReadByLibraryAndOpens()
        {
            string path = FrmMainTests.TempConfig();
            XmlDocument shipped = DbCfgHelper.ProjectCfgDocument;
            try
            {
                ConnectionCfgBo bo = new ConnectionCfgBo(path);
                bo.SaveConnectionCfg(new ConnectionCfg { DbName = "Added", DbType = DataBaseType.MySql, ConnString = Des3Crypt.Encrypt(TestDb.ConnString, SC.BRIRERA) });
                bo.ChangeMainDbName("Added");

                DbCfgHelper.ProjectCfgDocument = ProjCfgHelper.LoadProjectConfig(path, ProjCfgSourceType.LocalFile);
                DbEnv main;
                Dictionary<string, DbEnv> dbs = DbCfgHelper.GetDbEnvList(out main);
                Assert.Equal(new[] { "BrireRa", "Added" }, dbs.Keys);
                Assert.Same(dbs["Added"], main);
                main.OpenConnect();
                Assert.Equal(ConnectionState.Open, main.Connection.State);
                main.CloseConnect();
            }
            finally
            {
                DbCfgHelper.ProjectCfgDocument = shipped;
                File.Delete(path);
            }
        }

        [Fact]
        public void CommentAmongConnectionsIsSkippedOnLoadUpdateAndDelete()
        {
            string path = FrmMainTests.TempConfig();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                doc.GetElementsByTagName("ConnectionCfgs")[0].PrependChild(doc.CreateComment("注释"));
                doc.Save(path);
                ConnectionCfgBo bo = new ConnectionCfgBo(path);
                string conn = Des3Crypt.Encrypt(TestDb.ConnString, SC.BRIRERA);
                bo.SaveConnectionCfg(new ConnectionCfg { DbName = "Db2", DbType = DataBaseType.MySql, ConnString = conn });
                bo.UpdateConnectionCfg(new ConnectionCfg { DbName = "Db3", DbType = DataBaseType.MySql, ConnString = conn }, "Db2");
                Assert.Equal(new[] { "BrireRa", "Db3" }, bo.LoadConnectionCfgs().Keys);
                bo.DeleteConnectionCfg(new ConnectionCfg { DbName = "Db3" });
                Assert.Equal(new[] { "BrireRa" }, bo.LoadConnectionCfgs().Keys);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
