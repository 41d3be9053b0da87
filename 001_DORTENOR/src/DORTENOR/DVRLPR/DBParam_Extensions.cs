/*
 * Builds ADO.NET parameters from DBParam values and attaches them to a command, optionally setting
 * or appending its SQL text as well. Every public SetParmQ and AppendParmQ overload routes into
 * one of two private ToCommand methods. Set replaces the text and clears existing parameters,
 * while append concatenates the text and keeps them. The array form checks the placeholder count
 * once, then adds each element through the single form in append mode with no text.
 */
using System.Data;

namespace DORTENOR.DVRLPR
{
    public static class DBParam_Extensions
    {
        /// <summary>
        /// Only the name, size and value flagged as set on the DBParam are copied, so unset ones
        /// keep whatever CreateParameter gave them; DbType is always assigned.
        /// </summary>
        public static IDbDataParameter CreateParm(this IDbCommand c, DBParam a)
        {
            IDbDataParameter parm = c.CreateParameter();
            if (a.name_set) parm.ParameterName = a.name;
            parm.DbType = a.type;
            if (a.size_set) parm.Size   = a.size;
            if (a.value_set) parm.Value  = a.value;
            return parm;
        }
        public static void SetParamValue(this IDbCommand c, string name, object value)
        {
            ((IDbDataParameter)c.Parameters[name]).Value = value;
        }
        private static void ToCommand(this DBParam p, IDbCommand c, string s, bool append)
        {
            if (!string.IsNullOrEmpty(s))
            {
                LocalHelpers._g.Assert(s.CharCount('?') == 1).Invoke();
                if (append) c.CommandText += s; else c.CommandText = s;
            }
            // Clearing happens even when s is null or empty, so SetParmQ(c, p) keeps the existing
            // command text but replaces every parameter; an empty array leaves the command with no
            // parameters.
            if (!append) c.Parameters.Clear();
            var parm = CreateParm(c, p);
            c.Parameters.Add(parm);
        }

        private static void ToCommand(this DBParam[] p, IDbCommand c, string s, bool append)
        {
            int n = p.Length;
            if (!string.IsNullOrEmpty(s))
            {
                LocalHelpers._g.Assert(s.CharCount('?') == n).Invoke();
                if (append) c.CommandText += s; else c.CommandText = s;
            }
            if (!append) c.Parameters.Clear();
            for (int i = 0; i < n; i++)
                ToCommand(p[i], c, null, true);
        }

        public static void AppendParmQ(this IDbCommand c, string s, DBParam p) { ToCommand(p, c, s, true); }
        public static void AppendParmQ(this IDbCommand c, string s, params DBParam[] p) { ToCommand(p, c, s, true); }
        public static void AppendParmQ(this IDbCommand c, DBParam p) { ToCommand(p, c, null, true); }
        public static void AppendParmQ(this IDbCommand c, params DBParam[] p) { ToCommand(p, c, null, true); }
        public static void SetParmQ(this IDbCommand c, string s, DBParam p) { ToCommand(p, c, s, false); }
        public static void SetParmQ(this IDbCommand c, string s, params DBParam[] p) { ToCommand(p, c, s, false); }
        public static void SetParmQ(this IDbCommand c, DBParam p) { ToCommand(p, c, null, false); }
        public static void SetParmQ(this IDbCommand c, params DBParam[] p) { ToCommand(p, c, null, false); }
    }
}
