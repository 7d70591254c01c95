/*
 * Checks that connection entries written through ConnectionCfgBo into a temporary copy of the
 * shipped config are read back by DbCfgHelper. Each test points the static
 * DbCfgHelper.ProjectCfgDocument at the edited file through ProjCfgHelper.LoadProjectConfig. In
 * finally it puts the shipped document back and deletes the copy, because that static is shared
 * with every other test.
 */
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
                // The ConnString is saved encrypted with Des3Crypt.Encrypt, so the OpenConnect
                // further down only succeeds if the library decrypts what ConnectionCfgBo wrote.
                bo.SaveConnectionCfg(new ConnectionCfg { DbName = "Added", DbType = DataBaseType.MySql, ConnString = Des3Crypt.Encrypt(TestDb.ConnString, SC.BRIRERA) });
                bo.ChangeMainDbName("Added");

                DbCfgHelper.ProjectCfgDocument = ProjCfgHelper.LoadProjectConfig(path, ProjCfgSourceType.LocalFile);
                DbEnv main;
                Dictionary<string, DbEnv> dbs = DbCfgHelper.GetDbEnvList(out main);
                // Assert.Equal compares sequences in order: the shipped entry must come first and
                // the newly saved one after it.
                Assert.Equal(new[] { "BrireRa", "Added" }, dbs.Keys);
                // Same instance, so the main env returned through out is the dictionary's entry
                // for the name set by ChangeMainDbName.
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
        public void CommentsAmongConfigEntriesAreSkipped()
        {
            string path = FrmMainTests.TempConfig();
            XmlDocument shipped = DbCfgHelper.ProjectCfgDocument;
            try
            {
                // Puts an XML comment node in front of every ConnectionCfg and ProviderFactoryCfg
                // element, so each reader below has to step over non-element nodes.
                File.WriteAllText(path, File.ReadAllText(path).Replace("<ConnectionCfg ", "<!-- c --><ConnectionCfg ").Replace("<ProviderFactoryCfg ", "<!-- c --><ProviderFactoryCfg "));
                ConnectionCfgBo bo = new ConnectionCfgBo(path);
                Assert.Equal(new[] { "BrireRa" }, bo.LoadConnectionCfgs().Keys);
                bo.UpdateConnectionCfg(new ConnectionCfg { DbName = "BrireRa", DbType = DataBaseType.MySql, ConnString = Des3Crypt.Encrypt(TestDb.ConnString, SC.BRIRERA) }, "BrireRa");
                // No entry is named None, so the delete has to walk past the comment nodes and
                // change nothing, as the key check after reloading shows.
                bo.DeleteConnectionCfg(new ConnectionCfg { DbName = "None" });

                DbCfgHelper.ProjectCfgDocument = ProjCfgHelper.LoadProjectConfig(path, ProjCfgSourceType.LocalFile);
                DbEnv main;
                Assert.Equal(new[] { "BrireRa" }, DbCfgHelper.GetDbEnvList(out main).Keys);
                // The provider factory must still be resolved even though its config element is
                // now preceded by a comment.
                Assert.Equal("MySql.Data.MySqlClient.MySqlClientFactory", main.ProviderFactory.GetType().FullName);
            }
            finally
            {
                DbCfgHelper.ProjectCfgDocument = shipped;
                File.Delete(path);
            }
        }
    }
}
