/*
 * Defines the migration steps used by RainfallMigration. Each step's From is the previous step's
 * TargetVersion, so the versions form the chain that RainfallMigration validates. The base Migrate
 * stamps the new version into the JSON metadata and removes the analysis criteria entry from the
 * NOD; the steps here differ only in their versions and in whether a re-import is required.
 */
using Autodesk.Civil.IDDA.API.Data.Utils;
using System;
using System.Collections.Generic;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement
{
    internal static class MigrationHelper
    {
        /// <summary>
        /// Edits the parsed object in place and returns it; data without a metadata property
        /// throws.
        /// </summary>
        public static Newtonsoft.Json.Linq.JObject BumpVersion(Newtonsoft.Json.Linq.JObject rainfallData, Version newVersion)
        {
            var metadata = rainfallData["metadata"];
            if (metadata == null)
            {
                throw new RainfallMigrationException("Metadata deserialization error");
            }

            metadata["nodVersion"] = newVersion.ToString();
            return rainfallData;
        }
    }

    public abstract class MigratorBase : IRainfallMigrationOperation
    {
        private Version dataVersionFrom;
        private Version dataVersionTo;

        public abstract bool RequireUpdate { get; }

        protected MigratorBase(Version from, Version to)
        {
            dataVersionFrom = from;
            dataVersionTo = to;
        }

        public Version From => dataVersionFrom;
        public Version To => dataVersionTo;

        /// <summary>
        /// Unless overridden, each call runs its own transaction to delete the analysis criteria
        /// entry, so this happens once per step, even when only a JSON string is being migrated;
        /// the returned JSON is compact.
        /// </summary>
        public virtual RainfallMigrationResult Migrate(string rainfallData)
        {
            var updatedValue = MigrationHelper.BumpVersion(Newtonsoft.Json.Linq.JObject.Parse(rainfallData), To);
            DatabaseUtils.WithTransactionVoid(() =>
            {
                DatabaseUtils.DeleteDataInNod(DatabaseUtils.kAnalysisCriteriaKey);
            });
            return new RainfallMigrationResult()
            {
                rainfallData = updatedValue.ToString(Newtonsoft.Json.Formatting.None, new List<Newtonsoft.Json.JsonConverter>().ToArray()),
                requiresUpdate = this.RequireUpdate,
            };
        }
    }

    public class Migrator_0_0_To_0_6 : MigratorBase
    {
        public static Version TargetVersion => DataVersion.V06;

        public Migrator_0_0_To_0_6() : base(DataVersion.Unknown, TargetVersion) { }

        /// <summary>
        /// Among the steps here, only this one asks for the migrated data to be re-imported.
        /// </summary>
        public override bool RequireUpdate => true;
    }

    public class Migrator_06_To_2025_02_25_000 : MigratorBase
    {
        public static Version TargetVersion => DataVersion.V_2025_02_25_000;

        public Migrator_06_To_2025_02_25_000() : base(Migrator_0_0_To_0_6.TargetVersion, TargetVersion) { }

        public override bool RequireUpdate => false;
    }

    public class Migrator_2025_02_25_000_To_2025_04_24_000 : MigratorBase
    {
        public static Version TargetVersion => DataVersion.V_2025_04_24_000;

        public Migrator_2025_02_25_000_To_2025_04_24_000() : base(Migrator_06_To_2025_02_25_000.TargetVersion, TargetVersion) { }

        public override bool RequireUpdate => false;
    }

    public class Migrator_2025_04_24_000_To_2025_06_13_000 : MigratorBase
    {
        public static Version TargetVersion => DataVersion.V_2025_06_13_000;

        public Migrator_2025_04_24_000_To_2025_06_13_000() : base(Migrator_2025_02_25_000_To_2025_04_24_000.TargetVersion, TargetVersion) { }

        public override bool RequireUpdate => false;
    }
}
