/*
 * Pairs three QR code input modes with localized display names for a drop-down list.
 */
namespace belnofen.rgp30.RGPAddinParts.QRCode
{
    using System.Collections.Generic;
    using belnofen.rgp30.RGPObject;
    using belnofen.rgp30.RGPAddinParts.QRCode.Properties;

    /// <summary>
    /// Drop-down of the QR code's input modes with their localized names.
    /// </summary>
    public class ListInputModeConverter : ListEnumConverter<InputModeEnum>
    {
        /// <summary>
        /// Names come from Resources on every call, so they follow the resource culture in effect
        /// at that moment.
        /// </summary>
        protected override KeyValuePair<InputModeEnum, string>[] GetItems()
        {
            return new[] {
                Item(InputModeEnum.Text, Resources.TXT_INPMODE_TEXT),
                Item(InputModeEnum.Number, Resources.TXT_INPMODE_NUMBER),
                Item(InputModeEnum.Address, Resources.TXT_INPMODE_ADDRESS),
            };
        }
    }
}
