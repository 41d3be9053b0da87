using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Metrics;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Reads and writes of one entity type through the table and id column its names give; the
    /// generic operations of BaseDB&lt;T&gt; use it to reach the layer of another entity type.
    /// </summary>
    public interface IGenOperation
    {
        BaseEntityInfo FillWithDataReader(IDataReader dr);

        Hashtable FillToHashTable(BaseEntityInfo info);
    }

    /// <summary>
    /// One data layer class per entity: T is made once, on the first read of Instance, and is
    /// listed in BaseDB.Instances. The generic operations work on any entity type whose layer has
    /// registered its names and itself (names.AddDal) when it was made.
    /// </summary>
    public abstract class BaseDB<T> : BaseDB, IGenOperation where T : BaseDB<T>, new()
    {
        private static readonly object instanceLock = new object();
        private static T instance;

        static Meter FunctionalityMeter { get; } = Metric.Context("Database").Meter("Functionality", Unit.Requests);

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (instanceLock)
                    {
                        if (instance == null)
                        {
                            var created = new T();
                            lock (Instances)
                            {
                                Instances.Add(created);
                            }
                            instance = created;
                            created.RaiseInstanceCreated();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>Table and id column of this layer's entity.</summary>
        internal BaseNames names;

        #region IGenOperation
        public virtual BaseEntityInfo FillWithDataReader(IDataReader dr)
        {
            throw new NotSupportedException(typeof(T).Name + " has no generic row reader");
        }

        public virtual Hashtable FillToHashTable(BaseEntityInfo info)
        {
            throw new NotSupportedException(typeof(T).Name + " has no generic row writer");
        }
        #endregion

        /// <summary>Counts a use of the calling operation in the database metrics.</summary>
        protected void AddFunctionality([CallerMemberName] string membername = "")
        {
            FunctionalityMeter.Mark(typeof(T).Name + "." + membername);
        }

        /// <summary>
        /// Runs the calling operation in the culture of the server's language, at normal thread
        /// priority (remoting calls arrive on pool threads set up by whoever used them last).
        /// </summary>
        protected static void SetThreadPriorityAndCulture()
        {
            Thread.CurrentThread.Priority = ThreadPriority.Normal;
            if (Strings.Culture != null)
            {
                Thread.CurrentThread.CurrentUICulture = Strings.Culture;
            }
        }

        /// <summary>Number of rows in the table.</summary>
        protected int GetRowsCounter(string table)
        {
            using (IDbConnection con = CreateConnection())
            using (IDbCommand cmd = CreateCommand(CreateSELECTCOUNTExpr(table), con))
            {
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        #region Free ID
        /// <summary>Highest ID the generic free-ID search may give.</summary>
        protected virtual int GetMaxEntities()
        {
            return int.MaxValue;
        }

        public int GetFreeID()
        {
            return GetID(names.GetTableName(), names.GetIdName(), GetMaxEntities());
        }

        public int GetFreeID<E>() where E : BaseEntityInfo
        {
            BaseNames n = NamesOf<E>();
            return GetID(n.GetTableName(), n.GetIdName(), GetMaxEntities());
        }
        #endregion

        #region Entity events
        /// <summary>The kinds whose entity classes are named otherwise.</summary>
        private static readonly Dictionary<string, EntityType> typesByClass = new Dictionary<string, EntityType>
        {
            { "AccAreaInfo", EntityType.AccessArea }, { "AccGrpInfo", EntityType.AccessGroup },
            { "VallaFenServerInfo", EntityType.VallafenServer }, { "EmployeeInfo", EntityType.User }
        };

        /// <summary>
        /// The kind the clients switch on: the entity's own eetEntityType, else the kind named
        /// after its class or a base class (CardInfo: Card).
        /// </summary>
        private static EntityType TypeOf(BaseEntityInfo[] ents)
        {
            var first = ents?.FirstOrDefault(e => e != null);
            if (first == null || first.eetEntityType != EntityType.Unknown)
                return first == null ? EntityType.Unknown : first.eetEntityType;
            for (Type t = first.GetType(); t != typeof(BaseEntityInfo); t = t.BaseType)
            {
                EntityType type;
                string name = t.Name.EndsWith("Info") ? t.Name.Substring(0, t.Name.Length - 4) : t.Name;
                if (typesByClass.TryGetValue(t.Name, out type) || Enum.TryParse(name, out type))
                    return type;
            }
            return EntityType.Unknown;
        }

        protected void RaiseEntityChanged(BaseEntityInfo ent, EntityAction act)
        {
            RaiseEntityChanged(new[] { ent }, TypeOf(new[] { ent }), act);
        }

        protected void RaiseEntityChanged(BaseEntityInfo ent, EntityAction act, bool hidden)
        {
            RaiseEntityChanged(new[] { ent }, TypeOf(new[] { ent }), act, hidden);
        }

        protected void RaiseEntityChanged(BaseEntityInfo ent, EntityAction act, bool hidden, bool critical)
        {
            RaiseEntityChanged(new[] { ent }, TypeOf(new[] { ent }), act, critical, hidden);
        }

        protected void RaiseEntityChanged(IEnumerable<BaseEntityInfo> ents, EntityAction act)
        {
            var arr = ents.ToArray();
            RaiseEntityChanged(arr, TypeOf(arr), act);
        }

        protected void RaiseEntityChanged(IEnumerable<BaseEntityInfo> ents, EntityAction act, bool hidden)
        {
            var arr = ents.ToArray();
            RaiseEntityChanged(arr, TypeOf(arr), act, hidden);
        }

        protected void RaiseEntityChanged(IEnumerable<BaseEntityInfo> ents, EntityAction act, bool hidden, bool critical)
        {
            var arr = ents.ToArray();
            RaiseEntityChanged(arr, TypeOf(arr), act, critical, hidden);
        }

        protected void RaiseEntityChanged<E>(E ent, EntityAction act) where E : BaseEntityInfo
        {
            RaiseEntityChanged((BaseEntityInfo)ent, act);
        }

        protected void RaiseEntityChanged<E>(IEnumerable<E> ents, EntityAction act) where E : BaseEntityInfo
        {
            RaiseEntityChanged(ents.Cast<BaseEntityInfo>(), act);
        }

        protected void RaiseEntityChanged<E>(IEnumerable<E> ents, EntityAction act, bool hidden, bool critical) where E : BaseEntityInfo
        {
            RaiseEntityChanged(ents.Cast<BaseEntityInfo>(), act, hidden, critical);
        }

        protected void RaiseEntityChanged<E>(E ent, EntityAction act, bool hidden, bool critical) where E : BaseEntityInfo
        {
            RaiseEntityChanged((BaseEntityInfo)ent, act, hidden, critical);
        }
        #endregion

        #region Generic operations
        /// <summary>The names and layers every layer registered when it was made.</summary>
        private static readonly BaseNames registry = new BaseNames(string.Empty, string.Empty);

        private static int layersCreated;

        /// <summary>
        /// Makes every layer once, as the server does at its start, so that each registers its
        /// names and itself; a failing layer is logged and skipped.
        /// </summary>
        private static void CreateAllLayers()
        {
            if (Interlocked.Exchange(ref layersCreated, 1) == 1)
                return;
            foreach (Type layer in typeof(BaseDB).Assembly.GetTypes().Where(t => !t.IsAbstract && t.BaseType != null
                         && t.BaseType.IsGenericType && t.BaseType.GetGenericTypeDefinition() == typeof(BaseDB<>)))
            {
                try
                {
                    layer.BaseType.GetProperty("Instance").GetValue(null);
                }
                catch (Exception ex)
                {
                    RILCommonDebug.ErrorLog(ex.InnerException ?? ex);
                }
            }
        }

        /// <summary>The registration of E's layer; a type no layer has registered yet makes them all first.</summary>
        private static R Registered<R>(Func<Type, R> lookup, Type entity)
        {
            try
            {
                return lookup(entity);
            }
            catch (KeyNotFoundException)
            {
                CreateAllLayers();
                return lookup(entity);
            }
        }

        private BaseNames NamesOf<E>()
        {
            return Registered(registry.GetNameByType, typeof(E));
        }

        private IGenOperation DalOf<E>()
        {
            return Registered(registry.GetDalByType, typeof(E));
        }

        /// <summary>The rows of E, all of them or those whose field holds value (taken as a parameter).</summary>
        private E[] Select<E>(string field, object value, string orderBy) where E : BaseEntityInfo
        {
            BaseNames n = NamesOf<E>();
            IGenOperation dal = DalOf<E>();
            var list = new List<E>();
            using (IDbConnection con = CreateConnection())
            using (IDbCommand cmd = CreateCommand(CreateSELECTExpr(n.GetTableName(), "*", field == null ? "" : field + "=@value", orderBy), con))
            {
                if (field != null)
                    cmd.Parameters.Add(CreateParameter("@value", value));
                using (IDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        list.Add((E)dal.FillWithDataReader(dr));
                    }
                }
            }
            return list.ToArray();
        }

        /// <summary>Runs a statement whose "@value" stands for value.</summary>
        private int Execute(string sql, object value)
        {
            using (IDbConnection con = CreateConnection())
            using (IDbCommand cmd = CreateCommand(sql, con))
            {
                cmd.Parameters.Add(CreateParameter("@value", value));
                return cmd.ExecuteNonQuery();
            }
        }

        public E[] GetEntitys<E>() where E : BaseEntityInfo
        {
            return Select<E>(null, null, "");
        }

        public E GetEntityById<E>(int id) where E : BaseEntityInfo
        {
            return Select<E>(NamesOf<E>().GetIdName(), id, "").FirstOrDefault();
        }

        /// <summary>The rows of E whose column named as Other's id column holds otherId.</summary>
        public E[] GetEntitiesByOtherEntityId<E, Other>(int otherId) where E : BaseEntityInfo where Other : BaseEntityInfo
        {
            return Select<E>(NamesOf<Other>().GetIdName(), otherId, "");
        }

        /// <summary>The rows of E whose field holds value, in orderBy order (none when empty).</summary>
        public E[] GetEntitysByFieldSorted<E>(string field, string value, string orderBy) where E : BaseEntityInfo
        {
            return Select<E>(field, value, orderBy);
        }

        public int GetEntityCount<E>() where E : BaseEntityInfo
        {
            using (IDbConnection con = CreateConnection())
            using (IDbCommand cmd = CreateCommand(CreateSELECTCOUNTExpr(NamesOf<E>().GetTableName(), ""), con))
            {
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Inserts the entity and gives its id: the one it carries, or, when it carries none (0),
        /// the one the database made for it.
        /// </summary>
        public int InsertReturnId<E>(E entity) where E : BaseEntityInfo
        {
            BaseNames n = NamesOf<E>();
            Hashtable hash = DalOf<E>().FillToHashTable(entity);
            bool madeByDatabase = entity.ID == 0;
            if (madeByDatabase)
                hash.Remove(n.GetIdName());
            string sql = CreateINSERTExpr(n.GetTableName(), hash);
            using (IDbConnection con = CreateConnection())
            using (IDbCommand cmd = CreateCommand(madeByDatabase ? sql + "; SELECT CAST(SCOPE_IDENTITY() AS INT)" : sql, con))
            {
                if (!madeByDatabase)
                {
                    cmd.ExecuteNonQuery();
                    return entity.ID;
                }
                object id = cmd.ExecuteScalar();
                return id == null || id is DBNull ? 0 : Convert.ToInt32(id);
            }
        }

        /// <summary>Inserts the entity and gives it back with the id the database made.</summary>
        public E InsertReturnEntity<E>(E entity) where E : BaseEntityInfo
        {
            entity.ID = InsertReturnId(entity);
            return entity;
        }

        public void InsertEntities<E>(IEnumerable<E> entities) where E : BaseEntityInfo
        {
            BaseNames n = NamesOf<E>();
            IGenOperation dal = DalOf<E>();
            foreach (E entity in entities)
            {
                // As in InsertReturnId, an id of 0 is left to the database (an identity column).
                Hashtable hash = dal.FillToHashTable(entity);
                if (entity.ID == 0)
                    hash.Remove(n.GetIdName());
                using (IDbConnection con = CreateConnection())
                using (IDbCommand cmd = CreateCommand(CreateINSERTExpr(n.GetTableName(), hash), con))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>Writes every column but the id onto the row with the entity's id.</summary>
        public void UpdateEntity<E>(E entity) where E : BaseEntityInfo
        {
            BaseNames n = NamesOf<E>();
            Hashtable hash = DalOf<E>().FillToHashTable(entity);
            hash.Remove(n.GetIdName());
            Execute(CreateUPDATEExpr(n.GetTableName(), n.GetIdName() + "=@value", hash), entity.ID);
        }

        public void UpdateEntities<E>(IEnumerable<E> entities) where E : BaseEntityInfo
        {
            foreach (E entity in entities)
            {
                UpdateEntity(entity);
            }
        }

        public void DeleteEntity<E>(int id) where E : BaseEntityInfo
        {
            BaseNames n = NamesOf<E>();
            Execute(CreateDELETEExpr(n.GetTableName(), n.GetIdName() + "=@value"), id);
        }

        public void DeleteEntitiesByField<E>(string field, string value, string table) where E : BaseEntityInfo
        {
            Execute(CreateDELETEExpr(table, field + "=@value"), value);
        }

        /// <summary>Deletes the rows of Child that point at the Parent row parentId.</summary>
        public void DeleteChildEntities<Parent, Child>(int parentId) where Parent : BaseEntityInfo where Child : BaseEntityInfo
        {
            Execute(CreateDELETEExpr(NamesOf<Child>().GetTableName(), NamesOf<Parent>().GetIdName() + "=@value"), parentId);
        }
        #endregion
    }
}
