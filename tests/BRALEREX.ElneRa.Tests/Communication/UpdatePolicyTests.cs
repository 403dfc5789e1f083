/*
 * Checks the static update policy. It classifies the latest version against the running version
 * and a minimum major version, and it decides whether an exclusion-list text suppresses the
 * automatic update offer.
 */
using BRALEREX.ElneRa.Http.Clients;

namespace BRALEREX.ElneRa.Tests.Communication;

public class UpdatePolicyTests
{
    [Fact]
    public void AVersionBelowTheMinimumMustUpdate()
    {
        var current = new Version(1, 4, 0, 0);

        // Current 1.4 with latest 2.0.1 is Forced when the minimum major is 2 and Optional when it
        // is 1. Latest equal to current gives None, even though 1 is below the minimum of 2.
        Assert.Equal(UpdateOfferKind.Forced, UpdatePromptExclusionPolicy.ClassifyLatestVersion(current, new Version(2, 0, 1, 0), minimumMajorVersion: 2));
        Assert.Equal(UpdateOfferKind.Optional, UpdatePromptExclusionPolicy.ClassifyLatestVersion(current, new Version(2, 0, 1, 0), minimumMajorVersion: 1));
        Assert.Equal(UpdateOfferKind.None, UpdatePromptExclusionPolicy.ClassifyLatestVersion(current, current, minimumMajorVersion: 2));
    }

    [Fact]
    public void AnExcludedVersionIsNotOffered()
    {
        var latest = new Version(2, 1, 3, 7);

        // The list may start with a byte-order mark and mix CRLF and LF line ends. Its three-part
        // entry 2.1.3 matches 2.1.3.7.
        Assert.True(UpdatePromptExclusionPolicy.ShouldSuppressAutomaticUpdate(latest, "\uFEFF1.0.0\r\n2.1.3\n"));
        Assert.True(UpdatePromptExclusionPolicy.ShouldSuppressAutomaticUpdate(latest, "2.1.3.7"));
        Assert.False(UpdatePromptExclusionPolicy.ShouldSuppressAutomaticUpdate(latest, "2.1.3.6\n2.1"));
    }
}
