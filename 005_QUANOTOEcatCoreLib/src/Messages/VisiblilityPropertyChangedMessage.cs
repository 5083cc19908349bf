/*
 * Property-changed message that reports a WPF Visibility change with its sender, property name,
 * old value and new value.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;
using System.Windows;

namespace QUANOTO.Ecat.CoreLib.Messages {
    public class VisiblilityPropertyChangedMessage(object sender, string propertyName, Visibility oldValue, Visibility newValue) : PropertyChangedMessage<Visibility>(sender, propertyName, oldValue, newValue) {
    }
}
