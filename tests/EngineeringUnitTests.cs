/*
 * Checks EUMWrapper's lookups over a fixed table of engineering units, where item types are keyed
 * by number and each item has its own allowed units. The first test starts from one item's
 * description and finds its key. It then takes the key to its unit keys and abbreviations, finds
 * units by description and by abbreviation, and converts a length. The second test checks how each
 * call reports a miss on unknown names and keys: false, with 0, -1, an empty string or null,
 * depending on the call.
 */
using LANNOLOR.Solutions.Generic;
using Xunit;

namespace LANNOLOR.Tests
{
    public class EngineeringUnitTests
    {
        [Fact]
        public void ListsItemsAndUnitsAndConvertsAValue()
        {
            // Listed by description, whatever order the native table holds them in.
            Assert.Equal(new[] { "Discharge", "Rainfall", "Temperature", "Time", "Volume", "Water Level" }, EUMWrapper.GetItemTypes().Values);
            // The dictionary key and the tag returned by GetItemTypeTag are the same number, so
            // both lookups must agree on 100000.
            Assert.Equal("Water Level", EUMWrapper.GetItemTypes()[100000]);
            int itemKey;
            Assert.True(EUMWrapper.GetItemTypeTag("Water Level", out itemKey));
            Assert.Equal(100000, itemKey);
            // CreateItemHashtable maps the other way, from description to key, so it must hold the
            // same number.
            Assert.Equal(itemKey, EUMWrapper.CreateItemHashtable()["Water Level"]);

            // Unit keys come in the same order as the abbreviations below: 1000 pairs with m and
            // 1014 with ft.
            Assert.Equal(new[] { 1000, 1014 }, EUMWrapper.GetItemAllowedUnits(itemKey));
            Assert.Equal(new[] { "m", "ft" }, EUMWrapper.GetItemAllowedAbbrUnits(itemKey));

            // A unit is found by its description or by its abbreviation.
            int meter, feet, unitKey;
            Assert.True(EUMWrapper.GetUnitTag("meter", out meter));
            Assert.True(EUMWrapper.GetUnitTag("ft", out feet));
            Assert.Equal(1014, feet);
            // GetUnitKeyByType searches only the units allowed for the given item. Here it matches
            // by description, and two lines down by abbreviation.
            Assert.True(EUMWrapper.GetUnitKeyByType(itemKey, "feet", out unitKey));
            Assert.Equal(feet, unitKey);
            Assert.True(EUMWrapper.GetUnitKeyByType(itemKey, "m", out unitKey));
            Assert.Equal(meter, unitKey);

            string text;
            Assert.True(EUMWrapper.eumGetUnitDescription(feet, out text));
            Assert.Equal("feet", text);
            Assert.True(EUMWrapper.eumGetUnitAbbreviation(meter, out text));
            Assert.Equal("m", text);

            double value;
            // 3.048 metres in feet is 3.048 / 0.3048 = 10, compared to nine decimal places.
            Assert.True(EUMWrapper.eumConvertUnit(meter, 3.048, feet, out value));
            Assert.Equal(10.0, value, 9);
        }

        [Fact]
        public void UnknownItemsAndUnitsAreReportedAsNotFound()
        {
            int key;
            string text;
            Assert.False(EUMWrapper.GetItemTypeTag("Salinity", out key));
            Assert.Equal(0, key);
            Assert.False(EUMWrapper.GetUnitTag("furlong", out key));
            Assert.Equal(0, key);
            // Sequence number 0 finds no item, and the text out-parameter is set to empty rather
            // than left null.
            Assert.False(EUMWrapper.eumGetItemTypeSeq(0, out key, out text));
            Assert.Equal(string.Empty, text);
            Assert.False(EUMWrapper.eumGetUnitAbbreviation(9999, out text));
            Assert.Equal(string.Empty, text);

            // An unknown item gives no units: an empty key array, but null abbreviations.
            Assert.Empty(EUMWrapper.GetItemAllowedUnits(42));
            Assert.Null(EUMWrapper.GetItemAllowedAbbrUnits(42));
            Assert.False(EUMWrapper.GetUnitKeyByType(42, "m", out key));
            // GetUnitKeyByType reports a miss with -1, while GetItemTypeTag and GetUnitTag leave
            // 0.
            Assert.Equal(-1, key);
            // A unit that exists but not for this item.
            Assert.False(EUMWrapper.GetUnitKeyByType(100000, "deg C", out key));
            Assert.Equal(-1, key);
        }
    }
}
