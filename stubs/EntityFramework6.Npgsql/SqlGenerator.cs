// Stands in for the EntityFramework6.Npgsql provider (EF6 for PostgreSQL), which is not served here:
// turns the EF6 command trees this project produces into PostgreSQL SQL.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Globalization;
using System.Linq;
using System.Text;
using NpgsqlTypes;

namespace Npgsql
{
    internal sealed class SqlGenerator
    {
        // One SELECT under construction; a relational node adds its clause to it or wraps it as a subquery.
        private sealed class Sel
        {
            public string From;
            public string Alias;    // alias of the single row source; null when From is a join
            public string Columns;  // null: all columns of the source
            public string Where;
            public string GroupBy;
            public string OrderBy;
            public string Limit;

            public override string ToString()
            {
                var sb = new StringBuilder("SELECT ").Append(Columns ?? "*").Append(" FROM ").Append(From);
                if (Where != null)
                {
                    sb.Append(" WHERE ").Append(Where);
                }
                if (GroupBy != null)
                {
                    sb.Append(" GROUP BY ").Append(GroupBy);
                }
                if (OrderBy != null)
                {
                    sb.Append(" ORDER BY ").Append(OrderBy);
                }
                if (Limit != null)
                {
                    sb.Append(" LIMIT ").Append(Limit);
                }
                return sb.ToString();
            }
        }

        public readonly List<NpgsqlParameter> Parameters = new List<NpgsqlParameter>();

        // Variable name -> SQL alias it reads from ("" for the unqualified target of insert/update/delete).
        private readonly Dictionary<string, string> aliases = new Dictionary<string, string>();
        // Variables bound to a join: Var.Extent1.col reads "Extent1"."col".
        private readonly HashSet<string> joinVars = new HashSet<string>();
        private bool dml;
        private int aliasCount;

        public string Generate(DbCommandTree tree)
        {
            var query = tree as DbQueryCommandTree;
            if (query != null)
            {
                foreach (var p in query.Parameters)
                {
                    Parameters.Add(new NpgsqlParameter(p.Key, DbType(p.Value)));
                }
                Sel s = Rel(query.Query);
                if (s.Columns == null)
                {
                    s.Columns = AllColumns(query.Query.ResultType, s);
                }
                return s.ToString();
            }
            var modification = tree as DbModificationCommandTree;
            if (modification == null)
            {
                // Function command trees throw here, whereas the real provider translates them.
                throw new NotSupportedException("Command tree " + tree.CommandTreeKind + " is not supported by this provider");
            }
            dml = true;
            EntitySetBase set = ((DbScanExpression)modification.Target.Expression).Target;
            string table = Table(set);
            aliases[modification.Target.VariableName] = "";
            var insert = tree as DbInsertCommandTree;
            if (insert != null)
            {
                var sets = insert.SetClauses.Cast<DbSetClause>().ToList();
                string columns = string.Join(", ", sets.Select(c => Sql(c.Property)));
                string values = string.Join(", ", sets.Select(c => Sql(c.Value)));
                return "INSERT INTO " + table + (sets.Count == 0 ? " DEFAULT VALUES" : " (" + columns + ") VALUES (" + values + ")")
                    + Returning(insert.Returning);
            }
            var update = tree as DbUpdateCommandTree;
            if (update != null)
            {
                var sets = update.SetClauses.Cast<DbSetClause>().Select(c => Sql(c.Property) + " = " + Sql(c.Value));
                return "UPDATE " + table + " SET " + string.Join(", ", sets) + " WHERE " + Sql(update.Predicate)
                    + Returning(update.Returning);
            }
            var delete = (DbDeleteCommandTree)tree;
            return "DELETE FROM " + table + " WHERE " + Sql(delete.Predicate);
        }

        private string Returning(DbExpression returning)
        {
            return returning == null ? "" : " RETURNING " + Columns(returning);
        }

        private static string Q(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        private static string Table(EntitySetBase set)
        {
            return Q(set.Schema ?? set.EntityContainer.Name) + "." + Q(set.Table ?? set.Name);
        }

        private static NotSupportedException NotSupported(DbExpression e)
        {
            return new NotSupportedException("Expression kind " + e.ExpressionKind + " is not supported by this provider");
        }

        // ---- relational expressions ----

        private Sel Rel(DbExpression e)
        {
            Sel s;
            // Handles only scan, filter, project, sort, limit, group-by and inner join; other
            // kinds such as Skip, LeftOuterJoin, CrossJoin and Distinct throw, whereas the real
            // provider translates them (Skip as OFFSET, for example).
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    string alias = "t" + (++aliasCount);
                    return new Sel { From = Table(((DbScanExpression)e).Target) + " AS " + Q(alias), Alias = alias };
                case DbExpressionKind.Filter:
                    var filter = (DbFilterExpression)e;
                    s = Input(filter.Input.VariableName, filter.Input.Expression, x => x.OrderBy == null && x.Limit == null);
                    string predicate = Sql(filter.Predicate);
                    s.Where = s.Where == null ? predicate : "(" + s.Where + ") AND " + predicate;
                    return s;
                case DbExpressionKind.Project:
                    var project = (DbProjectExpression)e;
                    s = Input(project.Input.VariableName, project.Input.Expression, x => true);
                    s.Columns = Columns(project.Projection);
                    return s;
                case DbExpressionKind.Sort:
                    var sort = (DbSortExpression)e;
                    s = Input(sort.Input.VariableName, sort.Input.Expression, x => x.Limit == null);
                    s.OrderBy = Order(sort.SortOrder);
                    return s;
                case DbExpressionKind.Limit:
                    var limit = (DbLimitExpression)e;
                    s = Rel(limit.Argument);
                    if (s.Limit != null)
                    {
                        s = Wrap(s, "t" + (++aliasCount));
                    }
                    s.Limit = Sql(limit.Limit);
                    return s;
                case DbExpressionKind.GroupBy:
                    return GroupBy((DbGroupByExpression)e);
                case DbExpressionKind.InnerJoin:
                    var join = (DbJoinExpression)e;
                    string left = JoinItem(join.Left);
                    string right = JoinItem(join.Right);
                    return new Sel { From = left + " INNER JOIN " + right + " ON " + Sql(join.JoinCondition) };
                default:
                    throw NotSupported(e);
            }
        }

        // Translates the input of a binding; merges into its SELECT when allowed, else wraps it as a subquery named after the variable.
        private Sel Input(string variable, DbExpression input, Func<Sel, bool> canMerge)
        {
            Sel s = Rel(input);
            if (s.Columns != null || !canMerge(s))
            {
                s = Wrap(s, variable);
            }
            Bind(variable, s);
            return s;
        }

        private void Bind(string variable, Sel s)
        {
            if (s.Alias == null)
            {
                joinVars.Add(variable);
            }
            else
            {
                joinVars.Remove(variable);
                aliases[variable] = s.Alias;
            }
        }

        private static Sel Wrap(Sel s, string alias)
        {
            if (s.Alias == null && s.Columns == null)
            {
                // A join that is not directly projected throws here and at the unprojected-join
                // check further down, unlike the real provider, which translates such queries.
                throw new NotSupportedException("A join that is not projected directly is not supported by this provider");
            }
            return new Sel { From = "(" + s + ") AS " + Q(alias), Alias = alias };
        }

        private string JoinItem(DbExpressionBinding binding)
        {
            string variable = binding.VariableName;
            var kind = binding.Expression.ExpressionKind;
            if (kind == DbExpressionKind.InnerJoin)
            {
                Sel inner = Rel(binding.Expression);
                joinVars.Add(variable);
                return "(" + inner.From + ")";
            }
            string from = kind == DbExpressionKind.Scan
                ? Table(((DbScanExpression)binding.Expression).Target)
                : "(" + Rel(binding.Expression) + ")";
            joinVars.Remove(variable);
            aliases[variable] = variable;
            return from + " AS " + Q(variable);
        }

        private Sel GroupBy(DbGroupByExpression group)
        {
            Sel s = Input(group.Input.VariableName, group.Input.Expression, x => x.OrderBy == null && x.Limit == null);
            Bind(group.Input.GroupVariableName, s);
            var names = RowProperties(group.ResultType).Select(p => p.Name).ToList();
            var keys = group.Keys.Select(Sql).ToList();
            var columns = new List<string>();
            for (int i = 0; i < keys.Count; i++)
            {
                columns.Add(keys[i] + " AS " + Q(names[i]));
            }
            for (int i = 0; i < group.Aggregates.Count; i++)
            {
                columns.Add(Aggregate(group.Aggregates[i]) + " AS " + Q(names[keys.Count + i]));
            }
            s.GroupBy = keys.Count == 0 ? null : string.Join(", ", keys);
            s.Columns = string.Join(", ", columns);
            return s;
        }

        private string Aggregate(DbAggregate aggregate)
        {
            var function = aggregate as DbFunctionAggregate;
            // Only non-distinct Edm.Count is accepted; the real provider also translates Sum, Min,
            // Max, Avg and DISTINCT aggregates.
            if (function == null || function.Function.FullName != "Edm.Count" || function.Distinct)
            {
                throw new NotSupportedException("Aggregate " + aggregate.GetType().Name + " is not supported by this provider");
            }
            return "CAST(count(" + string.Join(", ", function.Arguments.Select(Sql)) + ") AS " + StoreType(function.ResultType) + ")";
        }

        private string Columns(DbExpression projection)
        {
            var row = projection as DbNewInstanceExpression;
            if (row == null || !(row.ResultType.EdmType is RowType))
            {
                return Sql(projection) + " AS \"C1\"";
            }
            var properties = ((RowType)row.ResultType.EdmType).Properties;
            return string.Join(", ", row.Arguments.Select((a, i) => Sql(a) + " AS " + Q(properties[i].Name)));
        }

        private static IEnumerable<EdmProperty> RowProperties(TypeUsage collection)
        {
            var element = ((CollectionType)collection.EdmType).TypeUsage.EdmType;
            return ((StructuralType)element).Members.OfType<EdmProperty>();
        }

        private static string AllColumns(TypeUsage collection, Sel s)
        {
            if (s.Alias == null)
            {
                throw new NotSupportedException("An unprojected join is not supported by this provider");
            }
            return string.Join(", ", RowProperties(collection).Select(p => Q(s.Alias) + "." + Q(p.Name) + " AS " + Q(p.Name)));
        }

        private string Order(IEnumerable<DbSortClause> keys)
        {
            return string.Join(", ", keys.Select(k => Sql(k.Expression) + (k.Ascending ? " ASC" : " DESC")));
        }

        // ---- scalar expressions ----

        private string Sql(DbExpression e)
        {
            // Arithmetic, Case, Cast, Like and many other scalar kinds throw here, whereas the
            // real provider translates them into SQL.
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Property:
                    return Property((DbPropertyExpression)e);
                case DbExpressionKind.Constant:
                    return Constant((DbConstantExpression)e);
                case DbExpressionKind.Null:
                    return "NULL";
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Equals:
                    return Binary(e, " = ");
                case DbExpressionKind.NotEquals:
                    return Binary(e, " <> ");
                case DbExpressionKind.LessThan:
                    return Binary(e, " < ");
                case DbExpressionKind.LessThanOrEquals:
                    return Binary(e, " <= ");
                case DbExpressionKind.GreaterThan:
                    return Binary(e, " > ");
                case DbExpressionKind.GreaterThanOrEquals:
                    return Binary(e, " >= ");
                case DbExpressionKind.And:
                    return Binary(e, " AND ");
                case DbExpressionKind.Or:
                    return Binary(e, " OR ");
                case DbExpressionKind.Not:
                    return "(NOT " + Sql(((DbNotExpression)e).Argument) + ")";
                case DbExpressionKind.IsNull:
                    return "(" + Sql(((DbIsNullExpression)e).Argument) + " IS NULL)";
                case DbExpressionKind.Function:
                    return Function((DbFunctionExpression)e);
                default:
                    throw NotSupported(e);
            }
        }

        private string Binary(DbExpression e, string op)
        {
            var b = (DbBinaryExpression)e;
            return "(" + Sql(b.Left) + op + Sql(b.Right) + ")";
        }

        private string Property(DbPropertyExpression e)
        {
            var names = new List<string>();
            DbExpression x = e;
            while (x.ExpressionKind == DbExpressionKind.Property)
            {
                names.Insert(0, ((DbPropertyExpression)x).Property.Name);
                x = ((DbPropertyExpression)x).Instance;
            }
            var variable = x as DbVariableReferenceExpression;
            if (variable == null)
            {
                throw NotSupported(x);
            }
            string column = Q(names[names.Count - 1]);
            if (joinVars.Contains(variable.VariableName) && names.Count >= 2)
            {
                return Q(names[names.Count - 2]) + "." + column;
            }
            if (names.Count != 1)
            {
                throw new NotSupportedException("Nested property " + string.Join(".", names) + " is not supported by this provider");
            }
            string alias;
            if (!aliases.TryGetValue(variable.VariableName, out alias))
            {
                alias = variable.VariableName;
            }
            return alias.Length == 0 ? column : Q(alias) + "." + column;
        }

        private string Constant(DbConstantExpression e)
        {
            object v = e.Value;
            if (dml)
            {
                string name = "p" + Parameters.Count;
                Parameters.Add(new NpgsqlParameter(name, DbType(e.ResultType)) { Value = v });
                return "@" + name;
            }
            if (v is string)
            {
                return "'" + ((string)v).Replace("'", "''") + "'";
            }
            if (v is DateTime)
            {
                return "TIMESTAMP '" + ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture) + "'";
            }
            if (v is double)
            {
                return "CAST('" + ((double)v).ToString("R", CultureInfo.InvariantCulture) + "' AS float8)";
            }
            if (v is int)
            {
                return ((int)v).ToString(CultureInfo.InvariantCulture);
            }
            // Constants other than string, DateTime, double and int throw, while the real provider
            // also writes literals for types such as bool and decimal.
            throw new NotSupportedException("Constant of type " + v.GetType().Name + " is not supported by this provider");
        }

        // string.Contains reaches the provider as IndexOf(pattern, value) > 0.
        private string Function(DbFunctionExpression e)
        {
            // Only Edm.IndexOf is translated; the real provider maps many more canonical
            // functions, such as ToUpper and Length, to PostgreSQL.
            if (e.Function.FullName != "Edm.IndexOf")
            {
                throw new NotSupportedException("Function " + e.Function.FullName + " is not supported by this provider");
            }
            return "strpos(" + Sql(e.Arguments[1]) + ", " + Sql(e.Arguments[0]) + ")";
        }

        // ---- types ----

        private static PrimitiveTypeKind Kind(TypeUsage type)
        {
            var primitive = type.EdmType as PrimitiveType;
            if (primitive == null)
            {
                throw new NotSupportedException("Type " + type.EdmType.Name + " is not supported by this provider");
            }
            return primitive.PrimitiveTypeKind;
        }

        private static string StoreType(TypeUsage type)
        {
            return NpgsqlProviderManifest.StoreTypeName(Kind(type));
        }

        private static NpgsqlDbType DbType(TypeUsage type)
        {
            // Parameters of kinds other than these four throw here; the real provider supports
            // many more, such as Boolean, Int64, Decimal and Guid.
            switch (Kind(type))
            {
                case PrimitiveTypeKind.Int32:
                    return NpgsqlDbType.Integer;
                case PrimitiveTypeKind.Double:
                    return NpgsqlDbType.Double;
                case PrimitiveTypeKind.DateTime:
                    return NpgsqlDbType.Timestamp;
                case PrimitiveTypeKind.String:
                    return NpgsqlDbType.Text;
                default:
                    throw new NotSupportedException("Parameter type " + type.EdmType.Name + " is not supported by this provider");
            }
        }
    }
}
