/*
 * Loads a country code XML file into the static CountryCodeLookup and checks name and description
 * lookups by numeric code. Because the lookup is static, its table stays loaded for the rest of
 * the test run.
 */
using System.IO;
using contracts.datacontracts.models.common;
using Xunit;

namespace Database.Tests
{
    public class CountryCodeLookupTests
    {
        [Fact]
        public void Initialize_ReadsNamesAndDescriptions_ImportRefusesABadFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "CountryCodeDescription.xml");
            File.WriteAllText(file, "<CountryCodes><Version>1</Version>" +
                "<CountryCode Value=\"49\" Name=\"DE\" Description=\"Germany\" />" +
                "<CountryCode Value=\"39\" Name=\"IT\" Description=\"Italy\" /></CountryCodes>");
            string bad = Path.Combine(folder, "bad.xml");
            File.WriteAllText(bad, "<CountryCodes><Version>1</Version><CountryCode Value=\"x\" Name=\"A\" Description=\"B\" /></CountryCodes>");

            CountryCodeLookup.Initialize(file);

            Assert.Equal("IT", CountryCodeLookup.GetNameForCode(39));
            Assert.Equal("Germany", CountryCodeLookup.GetDescriptionForCode(49));
            // An unknown code gives an empty string rather than an exception.
            Assert.Equal(string.Empty, CountryCodeLookup.GetNameForCode(1));
            // A Value that is not a number makes Import return false and leaves the table loaded
            // by Initialize unchanged.
            Assert.False(CountryCodeLookup.Import(bad));
            Assert.Equal("IT", CountryCodeLookup.GetNameForCode(39));
        }
    }
}
