// Stands in for SharePoint: the host calls a feature's receiver with these properties.
namespace Microsoft.SharePoint
{
    public abstract class SPFeatureReceiver
    {
        public abstract void FeatureActivated(SPFeatureReceiverProperties properties);
        public abstract void FeatureDeactivating(SPFeatureReceiverProperties properties);
        public abstract void FeatureInstalled(SPFeatureReceiverProperties properties);
        public abstract void FeatureUninstalling(SPFeatureReceiverProperties properties);
    }

    public class SPFeatureReceiverProperties
    {
        public SPFeature Feature { get; set; }
        public SPFeatureDefinition Definition { get; set; }
    }

    public class SPFeature
    {
        // The object the feature is activated on, such as a web.
        public object Parent { get; set; }
    }

    public class SPFeatureDefinition
    {
        // The feature's folder name under TEMPLATE\FEATURES.
        public string DisplayName { get; set; }
    }
}
