/*
 * Chains this migration step after the previous migrator by using that migrator's target version
 * as its source, and reports that no update is required.
 */
using System;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

public class Migrator_2025_06_13_000_To_2025_09_03_000 : MigratorBase
{
    public static Version TargetVersion => DataVersion.V_2025_09_03_000;
    public override bool RequireUpdate => false;

    public Migrator_2025_06_13_000_To_2025_09_03_000() 
        : base(Migrator_2025_04_24_000_To_2025_06_13_000.TargetVersion,TargetVersion)
    {
    }
}
