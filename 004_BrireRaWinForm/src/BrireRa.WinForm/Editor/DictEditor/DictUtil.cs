/*
 * Fills the process-wide DictCache from three sources: database tables, enums marked with
 * dictionary attributes, or a ready-made name-to-entries map; it also reads lists back out of the
 * cache. Every path ends in RegistDict, where the first list registered under a name wins and
 * later ones are only logged, so the order of the Regist calls decides which source a name comes
 * from. LoadDictEntries hands out a fresh list each time, so callers can add or remove items
 * without touching the cache.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using BrireRa.Util.Attri.DictAttri;
using BrireRa.Util.Dict;
using BrireRa.Util.General;
using BrireRa.WinForm.Dict.Bo;
using BrireRa.WinForm.Dict.Dao;
using BrireRa.WinForm.Dict.Eo;

namespace BrireRa.WinForm.Editor.DictEditor
{
    /// <summary>
    /// 字典实用类
    /// </summary>
    public static class DictUtil
    {
        /// <summary>
        /// 从数据库中规录入字典缓存
        ///
        /// 注意事项：
        /// 1.需要将 dict and dict_entry 表设置在 ProjectConfig.xycfg项目配置文件中，见文档
        /// 2.Dict.Db.DictDb.Value 中设置数据库连接
        /// </summary>
        public static void RegistDictsFromDb()
        {
            DictBo dictBo = new DictBo(new DictDao());
            DictEntryBo dictEntryBo = new DictEntryBo(new DictEntryDao());
            Dictionary<string, List<IDictEntry>> dicts = new Dictionary<string, List<IDictEntry>>();
            // Every dictionary row is read, then its entries are queried one dictionary at a time
            // by the row's id.
            DataTable dtDict = dictBo.QueryDataTable(null);
            if (dtDict != null && dtDict.Rows.Count > 0)
            {
                string dictName;
                List<IDictEntry> entries;
                DataTable dtEntry;
                DictEntryEo dictEntryEo;
                foreach (DataRow drDict in dtDict.Rows)
                {
                    dictName = drDict["dict_name"].ToString();
                    entries = new List<IDictEntry>();
                    dtEntry = dictEntryBo.QueryByDictId(drDict["id"].ToString());
                    if (dtEntry != null && dtEntry.Rows.Count > 0)
                    {
                        foreach (DataRow drEntry in dtEntry.Rows)
                        {
                            dictEntryEo = new DictEntryEo();
                            dictEntryEo.EntryName = drEntry["entry_name"].ToString();
                            dictEntryEo.EntryCnName = drEntry["entry_cn_name"].ToString();
                            // entry_value must parse as an integer; a null column gives an empty
                            // string and int.Parse throws, which ends the method before anything
                            // is registered, since registration happens only at the end.
                            dictEntryEo.EntryValue = int.Parse(drEntry["entry_value"].ToString());
                            entries.Add(dictEntryEo);
                        }
                    }
                    // Within the database a repeated dict_name keeps its first row's entries; a
                    // dictionary with no entry rows is still registered with an empty list.
                    if (!dicts.ContainsKey(dictName))
                    {
                        dicts.Add(dictName, entries);
                    }
                }
            }
            RegistDicts(dicts);
        }

        /// <summary>
        /// 从程序集中注册字典数据
        /// </summary>
        /// <param name="assembly">程序集</param>
        public static void RegistDictsFromAssembly(Assembly assembly)
        {
            if (assembly != null)
            {
                // Every type in the assembly is scanned; non-enum types are ignored, and enums
                // without dictionary attributes add nothing.
                Type[] types = assembly.GetTypes();
                foreach (Type type in types)
                {
                    if (type.IsEnum)
                    {
                        RegistDictsFromEnum(type);
                    }
                }
            }
        }

        /// <summary>
        /// 从枚举集合中注册字典数据
        ///
        /// 
        /// 注释示例：
        /// [Dict(DictName="字典")]
        /// public enum LocConfigure
        /// {
        ///     [DictEntry(EntryName="Local",EntryCnName="本地",EntryValue=0)]
        ///     Local = 0,
        ///     [DictEntry(EntryName = "Remote", EntryCnName = "远程", EntryValue = 1)]
        ///     Remote = 1,
        /// }
        /// </summary>
        /// <param name="dictTypes">枚举类型</param>
        public static void RegistDictsFromEnum(params Type[] dictTypes)
        {
            if (dictTypes != null && dictTypes.Length > 0)
            {
                Dictionary<DictAttribute, List<DictEntryAttribute>> typeDicts;
                List<DictEntryAttribute> dictEntryAttributes;
                List<IDictEntry> dictEntries;
                foreach (Type dictType in dictTypes)
                {
                    // One enum may yield several dictionaries, each keyed by its DictAttribute
                    // with its own list of entry attributes.
                    typeDicts = DictAttriUtil.GetDictAttributes(dictType);
                    if (typeDicts != null && typeDicts.Count > 0)
                    {
                        foreach (var typeDict in typeDicts.Keys)
                        {
                            dictEntryAttributes = typeDicts[typeDict];
                            if (dictEntryAttributes != null)
                            {
                                dictEntries = new List<IDictEntry>();
                                // The attributes themselves become the entries, copied into a new
                                // list that is handed to the cache.
                                dictEntries.AddRange(dictEntryAttributes.ToArray());
                                RegistDict(typeDict.DictName, dictEntries);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 注册字典
        /// </summary>
        /// <param name="dicts">字典列表</param>
        public static void RegistDicts(Dictionary<string, List<IDictEntry>> dicts)
        {
            if (dicts != null)
            {
                foreach (string name in dicts.Keys)
                {
                    RegistDict(name, dicts[name]);
                }
            }
        }


        /// <summary>
        /// 注册字典
        /// </summary>
        /// <param name="dictName">字典名称</param>
        /// <param name="dictEntries">字典项列表</param>
        public static void RegistDict(string dictName, List<IDictEntry> dictEntries)
        {
            // A null or empty name, or a null list, is dropped without a log entry; an empty list
            // is accepted.
            if (!string.IsNullOrEmpty(dictName) && dictEntries != null)
            {
                if (!DictCache.Value.ContainsKey(dictName))
                {
                    // The list passed in is stored as is, not copied, so later changes the caller
                    // makes to it show up in the cache.
                    DictCache.Value.Add(dictName, dictEntries);
                }
                else
                {
                    // The existing list is kept; e.g. registering the same name from an enum after
                    // the database leaves the database entries in place.
                    Logger.SaveLog(BrireRa.Util.General.Logger.LogDefaultFolder, "Dict Has Exist:" + dictName);
                }
            }
        }

        /// <summary>
        /// 加载字典项列表
        /// </summary>
        /// <param name="dictName">字典名称</param>
        /// <returns>字典项列表</returns>
        public static List<IDictEntry> LoadDictEntries(string dictName)
        {
            if (DictCache.Value.Count > 0)
            {
                List<IDictEntry> dictEntries;
                // Null is returned both for an empty cache and for an unknown name; a null name
                // throws from TryGetValue once the cache holds anything.
                DictCache.Value.TryGetValue(dictName, out dictEntries);
                if (dictEntries != null)
                {
                    List<IDictEntry> temp = new List<IDictEntry>();
                    // Only the list is new; the entry objects are the same ones held by the cache.
                    temp.AddRange(dictEntries.ToArray());
                    return temp;
                }
            }
            return null;
        }
    }
}
