/*
 * Tests saving and loading the local configuration, round trips from enum descriptions back to
 * values, and condition checks in PublishingConditionLibrary. A TestVault is created first for its
 * side effect: it points the configuration's folders at a temporary directory, so Save and Load
 * stay out of shared locations.
 */
using System.ComponentModel;
using System.Diagnostics;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.LocalConfig;
using Ixsato.VaultPublisherConfiguration.Services;
using Xunit;

namespace Ixsato.VaultPublisherConfiguration.Tests;

public class LocalAndRulesTests
{
    [Fact]
    public void LocalConfigurationIsSavedAndLoadedForTheLastSignIn()
    {
        // The constructor sets VPC_COMMON_DOCUMENTS and VPC_TEMP; the instance itself is not
        // needed.
        _ = new TestVault();
        var local = new LocalConfiguration { SelectedLanguage = SupportedLanguages.Cz };
        local.DisabledPublishersJobs.Add(PublishingJobTypes.InventorStlPublishJob.JobTypeToString());
        // Save records the server and vault as the last sign-in, which a fresh LocalConfiguration
        // reads back through Load.
        local.Save("vault-server", "Design");

        var loaded = new LocalConfiguration();
        loaded.Load();

        Assert.Equal(("vault-server", "Design"), (loaded.LoginHistory.ServerName, loaded.LoginHistory.Vault));
        Assert.Equal(SupportedLanguages.Cz, loaded.SelectedLanguage);
        Assert.Equal(local.DisabledPublishersJobs, loaded.DisabledPublishersJobs);
    }

    [Fact]
    public void DescriptionsReadBackAsTheirValues()
    {
        // Each description must parse back to the member it came from.
        foreach (var c in new[] { NumberPropertyConditions.Is, NumberPropertyConditions.GreaterThan, NumberPropertyConditions.LessThanOrEqual })
            Assert.Equal(c, c.GetDescription().ToNumberPropertyConditionByDescription());
        foreach (var t in new[] { PublishingTargetTypes.PublishingOutFromVault, PublishingTargetTypes.PublishingIntoVault })
            Assert.Equal(t, t.GetDescription().ToPublishingTargetTypeByDescription());
        Assert.Equal(WatermarkLocationTypes.Diagonal, WatermarkLocationTypes.Diagonal.GetDescription().ToWatermarkLocationTypes());
        Assert.Equal(PublishingJobTypes.InventorBomPublishJob, PublishingJobTypes.InventorBomPublishJob.JobTypeToString().ToJobTypeEnum());

        // An unknown condition description throws, while an unknown job string falls back to
        // PublishingJobTypes.NA.
        Assert.Throws<InvalidEnumArgumentException>(() => "no such condition".ToNumberPropertyConditionByDescription());
        Assert.Equal(PublishingJobTypes.NA, "Unknown.Job".ToJobTypeEnum());
    }

    [Fact]
    public void PropertyConditionsCompareByThePropertyType()
    {
        // The property's DataType picks how Value and the given value are compared, and Condition
        // is the enum member's name as text.
        static bool Met(PropertyTypes type, string condition, string expected, object value) =>
            PublishingConditionLibrary.IsConditionMet(new ConditionItemSettingConfiguration
            {
                PropItem = new PropertyItemSettingConfiguration { DataType = type },
                Condition = condition,
                Value = expected,
            }, value);

        Assert.True(Met(PropertyTypes.String, nameof(StringPropertyConditions.Contains), "bracket", "Main Bracket 2"));
        // "Main Bracket 2" contains "bracket" but does not start with it.
        Assert.False(Met(PropertyTypes.String, nameof(StringPropertyConditions.StarsWith), "bracket", "Main Bracket 2"));
        // A null value counts as empty.
        Assert.True(Met(PropertyTypes.String, nameof(StringPropertyConditions.IsEmpty), "", null));
        Assert.True(Met(PropertyTypes.Number, nameof(NumberPropertyConditions.GreaterThan), "9", 10.5));
        // Equal values, 10.5 and 10.5, are not greater than each other, even with the value given
        // as text.
        Assert.False(Met(PropertyTypes.Number, nameof(NumberPropertyConditions.GreaterThan), "10.5", "10.5"));
        Assert.True(Met(PropertyTypes.Date, nameof(DatePropertyConditions.LessThan), "2026-01-02", new DateTime(2025, 12, 31)));
        // A null value does not meet a number condition.
        Assert.False(Met(PropertyTypes.Number, nameof(NumberPropertyConditions.Is), "3", null));
    }
}
