using System;
using System.IO;
using Microsoft.SharePoint;
using Xunit;

// SiteSetupFeature always opens the same site, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Plays the host: runs in stubs/, where the stand-in's hive is, and hands a receiver its feature.
    public abstract class HostTest
    {
        protected HostTest()
        {
            Directory.SetCurrentDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));
        }

        protected static SPFeatureReceiverProperties Properties(SPWeb web, string displayName)
        {
            return new SPFeatureReceiverProperties
            {
                Feature = new SPFeature { Parent = web },
                Definition = new SPFeatureDefinition { DisplayName = displayName }
            };
        }
    }
}
