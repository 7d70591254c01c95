/*
 * Wraps a list of entities so that deleting one only marks it: the Delete methods call
 * SetUnavailable and leave every entry in place. DataSource and DataSourceCount read through a
 * filtered copy that skips null and unavailable entries, and RemoveUnavailable is the step that
 * actually drops marked entries. FindEoList uses reflection to read the property named by an
 * IFilter and tests its value by the filter's FilterType. The FilterList overload combines several
 * filters, either by narrowing one result after another (And) or by merging each filter's matches
 * without duplicates (Or). Sort reorders the list in place by a named property, and Copy,
 * FromArray and GetInstanceEo build new lists or entities.
 */
using System;
using System.Collections.Generic;

using System.Reflection;

using BrireRa.Core.ORMaping;
using BrireRa.Util.Attri.DictAttri;

using BrireRa.Util.Filter;

using BrireRa.Util.General;
using BrireRa.Exce;

namespace BrireRa.Core.MineTo
{
    /// <summary>
    /// 实体类扩展类(二次封闭结果集)
    /// </summary>
    /// <typeparam name="Eo"></typeparam>
    public class EoList<Eo> : List<Eo> where Eo : IEntity,new()
    {
        #region 成员

        /// <summary>
        /// 条件关系类型
        /// </summary>
        [Dict("条件关系类型")]
        public enum ConditionsRelationType
        {
            [DictEntry("且")]
            And=1,
            [DictEntry("或")]
            Or=2
        }

        #endregion

        #region 属性

        /// <summary>
        /// 返回结果集数量
        /// </summary>
        public virtual int DataSourceCount
        {
            // Builds the whole filtered DataSource list on every read, so this costs a pass over
            // the list. It differs from Count whenever the list holds null or soft-deleted
            // entries.
            get
            {
                return this.DataSource.Count;
            }
        }

        /// <summary>
        /// 过滤IEntity.IsUnavailable=false的结果集
        /// </summary>
        public virtual EoList<Eo> DataSource
        {
            get
            {
                // A fresh list is built on each access, so adding or removing items in the
                // returned list never changes this list's membership.
                EoList<Eo> tmpEoList = new EoList<Eo>();

                foreach (Eo tmpEo in this)
                {
                    // Null entries and entries already marked by the Delete methods are left out.
                    // This is how soft-deleted entities vanish from queries while Count still
                    // includes them.
                    if (tmpEo != null && !tmpEo.IsUnavailable)
                    {
                        tmpEoList.Add(tmpEo);
                    }
                }

                return tmpEoList;
            }
        }

        #endregion

        #region 方法
        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="eo"></param>
        public virtual void Delete(Eo eo)
        {
            // Only marks the entity. It is not removed, and it is marked even when it is not a
            // member of this list.
            if (eo != null)
            {
                eo.SetUnavailable();
            }
        }

        /// <summary>
        /// 删除一组实体结果集
        /// </summary>
        /// <param name="eoList"></param>
        public virtual void DeleteEoList(EoList<Eo> eoList)
        {
            if (eoList != null)
            {
                // Marks every non-null entity of the given list, whether or not it belongs to this
                // list, and leaves both lists' Count unchanged.
                foreach (Eo tmpEo in eoList)
                {
                    if (tmpEo != null)
                    {
                        tmpEo.SetUnavailable();
                    }
                }
            }
        }

        /// <summary>
        /// 删除所有实体
        /// </summary>
        public virtual void DeleteAll()
        {
            // After this call DataSourceCount becomes 0 while Count keeps its old value, until
            // RemoveUnavailable is called.
            foreach (Eo tmpEo in this)
            {
                if (tmpEo != null)
                {
                    tmpEo.SetUnavailable();
                }
            }
        }

        /// <summary>
        /// 通过索引删除实体
        /// </summary>
        /// <param name="index"></param>
        public virtual void DeleteAt(int index)
        {
            // An index outside 0..Count-1 makes the List indexer throw ArgumentOutOfRangeException
            // before anything is marked.
            Eo tmpEo = this[index];

            if (tmpEo != null)
            {
                tmpEo.SetUnavailable();
            }
        }

        /// <summary>
        /// 移除Entity不可用的结果集
        /// </summary>
        public void RemoveUnavailable()
        {
            // Walks backwards so that RemoveAt only shifts entries already visited. For example,
            // with [a(unavailable), b, c(unavailable)], index 2 is removed first, then index 0,
            // and no entry is skipped. Entries are dereferenced without a null check, so a null
            // entry makes this throw.
            for (int i = this.Count - 1; i >= 0; i--)
            {
                if (this[i].IsUnavailable)
                {
                    this.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// 实体数组放入自身
        /// </summary>
        /// <param name="eoList"></param>
        public virtual void FromArray(Eo[] eoList)
        {
            // A null array leaves the current contents untouched because Clear is skipped.
            // Otherwise the contents are replaced, null elements included.
            if (eoList != null)
            {
                this.Clear();

                foreach (Eo eo in eoList)
                {
                    this.Add(eo);
                }
            }
        }

        /// <summary>
        /// 复制实体的结果集
        /// </summary>
        /// <returns></returns>
        public EoList<Eo> Copy()
        {
            EoList<Eo> tmpEoList = new EoList<Eo>();

            // The new list holds the same entries in the same order, null and unavailable ones
            // included; only the list object is new.
            tmpEoList.FromArray(this.ToArray());

            return tmpEoList;
        }

        /// <summary>
        /// 根据过滤条件,查找匹配的实体集合,形成新的实体结果集
        /// </summary>
        /// <param name="filters"></param>
        /// <returns></returns>
        public EoList<Eo> FindEoList(EoList<Eo>.ConditionsRelationType crType,params IFilter[] filters)
        {
            // Returns null rather than an empty list when no filter is given, so callers must
            // check for null.
            if (filters == null || filters.Length <= 0)
            {
                return null;
            }

            return this.FindEoList(crType,new FilterList(filters));
        }

        /// <summary>
        /// 根据过滤条件,查找匹配的实体集合,形成新的实体结果集
        /// </summary>
        /// <param name="crType"></param>
        /// <param name="filterList"></param>
        /// <returns></returns>
        public EoList<Eo> FindEoList(EoList<Eo>.ConditionsRelationType crType, FilterList filterList)
        {
            // A null or empty FilterList also gives null, matching the params overload.
            if (filterList == null || filterList.Filters.Count <= 0)
            {
                return null;
            }

            EoList<Eo> tmpEoList = new EoList<Eo>();

            // A crType value other than And or Or falls through the switch and returns the empty
            // list.
            switch (crType)
            {
                case EoList<Eo>.ConditionsRelationType.And:

                    // And starts from all entries and lets each filter narrow the previous result.
                    // For example, if 10 entries go in, the first filter keeps 4 and the second
                    // keeps 2 of those, the result is those 2.
                    tmpEoList.FromArray(this.ToArray());

                    foreach (IFilter tmpFilter in filterList.Filters)
                    {
                        tmpEoList = FindEoList(tmpEoList,tmpFilter);
                    }

                    break;
                case EoList<Eo>.ConditionsRelationType.Or:

                    // Or runs every filter against this whole list and appends matches in filter
                    // order, so the first filter's hits come first.
                    foreach(IFilter tmpFilter in filterList.Filters)
                    {
                        EoList<Eo> tmpEoList2 = FindEoList(this,tmpFilter);

                        foreach (Eo tmpEo in tmpEoList2)
                        {
                            // Contains uses default equality, so an entity matched by two filters
                            // appears once; the check makes merging quadratic in the result size.
                            if (!tmpEoList.Contains(tmpEo))
                            {
                                tmpEoList.Add(tmpEo);
                            }
                        }
                    }

                    break;
            }

            return tmpEoList;
        }

        /// <summary>
        /// 根据过滤条件,查找匹配的实体集合,形成新的实体结果集
        /// </summary>
        /// <param name="eoList"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public EoList<Eo> FindEoList(EoList<Eo> eoList,IFilter filter)
        {
            // Always returns a list, empty when eoList or filter is null, and never modifies
            // eoList.
            EoList<Eo> tmpEoList = new EoList<Eo>();

            #region 实体结果集不为空

            if (eoList != null && filter != null)
            {
                // Only non-null, available entries are tested, so even the And path drops
                // soft-deleted entities at its first step.
                EoList<Eo> dataSourceList = eoList.DataSource;

                if (!(dataSourceList.Count > 0))
                {
                    return tmpEoList;
                }

                PropertyInfo[] arrayProInfo;

                #region 遍历实体

                foreach (Eo tmpEo in dataSourceList)
                {
                    // Properties are read from each entity's runtime type, so properties declared
                    // on subclasses of Eo can be filtered on. Names are compared case-sensitively
                    // with FilterName.
                    arrayProInfo = tmpEo.GetType().GetProperties();

                    foreach (PropertyInfo tmpProInfo in arrayProInfo)
                    {
                        if (tmpProInfo.Name == filter.FilterName)
                        {
                            object proValue = tmpProInfo.GetValue(tmpEo, null);

                            #region 值不为空

                            // A property whose value is null never matches any filter, not even
                            // NotEqual.
                            if (proValue != null)
                            {
                                switch (filter.FilterType)
                                {

                                    #region 相等

                                    case FilterType.Equal:

                                        // object.Equals needs the boxed types to agree. For
                                        // example, an int property holding 5 does not equal a long
                                        // filter value of 5, so no match is made.
                                        if (object.Equals(proValue, filter.Filter1Value))
                                        {
                                            tmpEoList.Add(tmpEo);
                                        }

                                        break;
                                    #endregion

                                    #region 不相等

                                    case FilterType.NotEqual:

                                        if (!object.Equals(proValue, filter.Filter1Value))
                                        {
                                            tmpEoList.Add(tmpEo);
                                        }

                                        break;
                                    #endregion

                                    #region NLIKE

                                    case FilterType.Include:

                                        // Include is a substring test with string.Contains, which
                                        // is ordinal. A null Filter1Value makes ToString throw.
                                        string tmpResult = proValue.ToString();

                                        string tmpFilter = filter.Filter1Value.ToString();

                                        if (tmpResult.Contains(tmpFilter))
                                        {
                                            tmpEoList.Add(tmpEo);
                                        }

                                        break;
                                    #endregion

                                    #region NLIKE%

                                    case FilterType.IncludeLeft:

                                        tmpResult = proValue.ToString();

                                        tmpFilter = filter.Filter1Value.ToString();

                                        // StartsWith(string) compares with the current culture,
                                        // unlike the ordinal Contains used by Include.
                                        if (tmpResult.StartsWith(tmpFilter))
                                        {
                                            tmpEoList.Add(tmpEo);
                                        }

                                        break;
                                    #endregion

                                    #region %NLIKE

                                    case FilterType.IncludeRight:

                                        tmpResult = proValue.ToString();

                                        tmpFilter = filter.Filter1Value.ToString();

                                        // EndsWith(string) also compares with the current culture.
                                        if (tmpResult.EndsWith(tmpFilter))
                                        {
                                            tmpEoList.Add(tmpEo);
                                        }

                                        break;

                                    #endregion

                                    #region BETWEEN

                                    // Between is inclusive at both ends. For example, a value of 5
                                    // with bounds 1 and 5 matches, and a value of 6 does not.
                                    case FilterType.Between:

                                        IComparable tmpValueIc =
                                            proValue as IComparable;

                                        // Values that do not implement IComparable never match any
                                        // comparison filter. Built-in CompareTo(object)
                                        // implementations such as Int32's throw ArgumentException
                                        // when the filter value has a different type.
                                        if (tmpValueIc != null)
                                        {
                                            if (tmpValueIc.CompareTo(filter.Filter1Value) >= 0 &&
                                                tmpValueIc.CompareTo(filter.Filter2Value) <= 0)
                                            {
                                                tmpEoList.Add(tmpEo);
                                            }
                                        }

                                        break;
                                    #endregion

                                    #region >

                                    case FilterType.Bigger:

                                        tmpValueIc =
                                            proValue as IComparable;

                                        if (tmpValueIc != null)
                                        {
                                            // Bigger requires a strictly positive CompareTo
                                            // result, so a value equal to Filter1Value is
                                            // excluded.
                                            if (tmpValueIc.CompareTo(filter.Filter1Value) > 0)
                                            {
                                                tmpEoList.Add(tmpEo);
                                            }
                                        }

                                        break;
                                    #endregion

                                    #region >=

                                    case FilterType.BiggerOrEqual:

                                        tmpValueIc =
                                            proValue as IComparable;

                                        if (tmpValueIc != null)
                                        {
                                            if (tmpValueIc.CompareTo(filter.Filter1Value) >= 0)
                                            {
                                                tmpEoList.Add(tmpEo);
                                            }
                                        }

                                        break;
                                    #endregion

                                    #region <

                                    case FilterType.Smaller:

                                        tmpValueIc =
                                            proValue as IComparable;

                                        if (tmpValueIc != null)
                                        {
                                            // Smaller is strict, and SmallerOrEqual below also
                                            // admits equal values. Any FilterType not listed in
                                            // this switch adds nothing.
                                            if (tmpValueIc.CompareTo(filter.Filter1Value) < 0)
                                            {
                                                tmpEoList.Add(tmpEo);
                                            }
                                        }

                                        break;
                                    #endregion

                                    #region <=

                                    case FilterType.SmallerOrEqual:

                                        tmpValueIc =
                                            proValue as IComparable;

                                        if (tmpValueIc != null)
                                        {
                                            if (tmpValueIc.CompareTo(filter.Filter1Value) <= 0)
                                            {
                                                tmpEoList.Add(tmpEo);
                                            }
                                        }

                                        break;

                                    #endregion

                                }
                            }
                            #endregion

                        }
                    }
                }
                #endregion
            }
            #endregion

            return tmpEoList;

        }

        /// <summary>
        /// 依据属性名进行排序
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="sortType">默认为升序</param>
        public void Sort(string propertyName,SortType sortType = SortType.Asc)
        {
            // A null or empty name, or a name that is not a public property of the declared type
            // Eo, leaves the list unchanged. Note that FindEoList, unlike this lookup, uses each
            // entity's runtime type.
            if (!string.IsNullOrEmpty(propertyName))
            {
                PropertyInfo proInfo = typeof(Eo).GetProperty(propertyName);

                if (proInfo != null)
                {
                    // An exchange sort: for each position i it compares the value now at i with
                    // every later entry and swaps whenever the later one belongs earlier. For
                    // example, ascending [3,1,2] becomes [1,3,2] (1 swapped forward), then [1,2,3]
                    // when i=1. The result is quadratic and not stable.
                    for (int i = 0; i < this.Count - 1; i++)
                    {
                        //获取比较目标
                        IComparable comparableObj = proInfo.GetValue(this[i], null) as IComparable;

                        if (comparableObj == null)
                        {
                            // Throws when the value at position i is null or not IComparable.
                            // Because i stops at Count-2, the last entry's value is never checked
                            // here.
                            throw new XyLogicException(string.Format(
                                "属性名{0}对应的类{1}未实现IComparable，无法排序.",
                                propertyName,typeof(Eo).FullName));
                        }

                        Eo k;

                        for (int j = i + 1; j < this.Count; j++)
                        {
                            bool isSwitch = false;

                            //比较待校验对象值和目标值
                            switch (sortType)
                            {
                                case SortType.Asc:

                                    isSwitch = comparableObj.CompareTo(
                                        proInfo.GetValue(this[j], null)) > 0 ? true : false;

                                    break;
                                case SortType.Desc:

                                    isSwitch = comparableObj.CompareTo(
                                        proInfo.GetValue(this[j], null)) < 0 ? true : false;

                                    break;
                            }

                            if (isSwitch)//允许对象交换
                            {
                                k = this[j];

                                this[j] = this[i];

                                this[i] = k;

                                //重设目标值
                                comparableObj =
                                    proInfo.GetValue(this[i], null) as IComparable;
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 获取一个Eo的实力
        /// </summary>
        /// <returns></returns>
        public Eo GetInstanceEo()
        {
            // Creates a new entity through the new() constraint and does not add it to the list.
            return new Eo();
        }
        #endregion
    }
}
