// Stands in for the EntityFramework6.Npgsql provider (EF6 for PostgreSQL), which is not served here.
using System;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Metadata.Edm;
using System.Xml;

namespace Npgsql
{
    internal sealed class NpgsqlProviderManifest : DbXmlEnabledProviderManifest
    {
        public NpgsqlProviderManifest()
            : base(XmlReader.Create(typeof(NpgsqlProviderManifest).Assembly.GetManifestResourceStream("Npgsql.ProviderManifest.xml")))
        {
        }

        // Store type name for an EDM primitive kind.
        internal static string StoreTypeName(PrimitiveTypeKind kind)
        {
            // Maps only Int32, Double, DateTime and String and throws for any other kind, unlike
            // the real provider, which also maps kinds such as Boolean, Int64 and Decimal.
            switch (kind)
            {
                case PrimitiveTypeKind.Int32:
                    return "int4";
                case PrimitiveTypeKind.Double:
                    return "float8";
                case PrimitiveTypeKind.DateTime:
                    return "timestamp";
                case PrimitiveTypeKind.String:
                    return "text";
                default:
                    throw new NotSupportedException("EDM type " + kind + " has no store type in this provider");
            }
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            string name = storeType.EdmType.Name.ToLowerInvariant();
            PrimitiveType edm = PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind);
            Facet facet;
            if (name == "varchar" && storeType.Facets.TryGetValue("MaxLength", false, out facet) && facet.Value is int)
            {
                return TypeUsage.CreateStringTypeUsage(edm, true, false, (int)facet.Value);
            }
            if (name == "varchar" || name == "text")
            {
                return TypeUsage.CreateStringTypeUsage(edm, true, false);
            }
            return TypeUsage.CreateDefaultTypeUsage(edm);
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            Facet facet;
            if (kind == PrimitiveTypeKind.String && edmType.Facets.TryGetValue("MaxLength", false, out facet)
                && facet.Value is int && !facet.IsUnbounded)
            {
                return TypeUsage.CreateStringTypeUsage(StoreTypeNameToStorePrimitiveType["varchar"], true, false, (int)facet.Value);
            }
            return TypeUsage.CreateDefaultTypeUsage(StoreTypeNameToStorePrimitiveType[StoreTypeName(kind)]);
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // Always throws, unlike the real manifest, which returns store schema XML when EF asks
            // for it.
            throw new NotSupportedException("Provider information " + informationType + " is not supported by this provider");
        }
    }
}
