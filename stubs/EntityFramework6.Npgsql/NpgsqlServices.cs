// Stands in for the EntityFramework6.Npgsql provider (EF6 for PostgreSQL), which is not served here.
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;

namespace Npgsql
{
    public sealed class NpgsqlServices : DbProviderServices
    {
        public static readonly NpgsqlServices Instance = new NpgsqlServices();

        private static NpgsqlProviderManifest manifest;

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // Fixed token; the connection is ignored, unlike the real provider, which takes the
            // token from the server version of the connection.
            return "15";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            if (manifest == null)
            {
                manifest = new NpgsqlProviderManifest();
            }
            return manifest;
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var generator = new SqlGenerator();
            string sql = generator.Generate(commandTree);
            return new NpgsqlCommandDefinition(sql, generator.Parameters);
        }

        private sealed class NpgsqlCommandDefinition : DbCommandDefinition
        {
            private readonly string sql;
            private readonly List<NpgsqlParameter> parameters;

            public NpgsqlCommandDefinition(string sql, List<NpgsqlParameter> parameters)
            {
                this.sql = sql;
                this.parameters = parameters;
            }

            public override DbCommand CreateCommand()
            {
                var command = new NpgsqlCommand(sql);
                foreach (var p in parameters)
                {
                    command.Parameters.Add(new NpgsqlParameter(p.ParameterName, p.NpgsqlDbType) { Value = p.Value });
                }
                return command;
            }
        }
    }
}
