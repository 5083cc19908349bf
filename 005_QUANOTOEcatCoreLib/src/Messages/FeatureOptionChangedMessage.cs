/*
 * Wraps a FeatureOption as Value and adds a FeatureStringCategory, which the constructor stores
 * and the public setter can later replace.
 */
using QUANOTO.FeatureStrings;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace QUANOTO.Ecat.CoreLib.Messages
{
    public class FeatureOptionChangedMessage : ValueChangedMessage<FeatureOption>
    {
        public FeatureOptionChangedMessage(FeatureOption value, FeatureStringCategory cat) : base(value)
        {
            Category = cat;
        }

        public FeatureStringCategory Category { get; set; }
    }
}
