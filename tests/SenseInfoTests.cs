/*
 * xUnit tests that check SenseInfo by flattening the public fields of its application and settings
 * parts into one "name=value" string. Each test compares that string with the expected constants.
 * Most tests first load a file in which every field differs from its default, so a later read
 * shows which fields it resets and which it keeps. Input files are written to temp paths, and the
 * tests that depend on the default language set the current UI culture first.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Syrevex;
using Xunit;

namespace Syrevex.Tests
{
    public class SenseInfoTests
    {
        /// <summary>
        /// Fields of a new SenseInfo, in field order, under a German UI culture; tests swap
        /// "German" for other languages, since no other value contains that word.
        /// </summary>
        private const string Defaults =
            "language=German firstRun=True showIntroVideo=True lastScanTip=0 resolution=0 targetRing=True " +
            "objectRecognition=True displayStyle=0 displayTextures=True brightnessCorrection=False colorScanFill=False " +
            "target=0 objectSize=3 trackAssist=False promptForImageCapture=True showHelpCenter=True " +
            "portraitF200=False showCountdownTimerF200=False portraitR200=False showCountdownTimerR200=False " +
            "portraitF250=True showCountdownTimerF250=True portraitPrimeSense=True showCountdownTimerPrimeSense=True " +
            "advancedTracking=False previousActivation=False";

        // Every boolean is the opposite of its default, every number other than its default.
        private const string FullFile =
            "<SenseConfiguration><Application><Language>Japanese</Language><FirstRun>No</FirstRun>" +
            "<ShowIntroVideo>No</ShowIntroVideo><LastScanTip>7</LastScanTip></Application>" +
            "<Settings><Resolution>2</Resolution><TargetRing>Hide</TargetRing><ObjectRecognition>Hide</ObjectRecognition>" +
            "<DisplayStyle>1</DisplayStyle><DisplayTextures>No</DisplayTextures><BrightnessCorrection>Yes</BrightnessCorrection>" +
            "<ColorScanFill>Yes</ColorScanFill><Target>2</Target><ObjectSize>1</ObjectSize><TrackAssist>Yes</TrackAssist>" +
            "<PromptForImageCapture>No</PromptForImageCapture><PortraitScannerOrientationF200>Yes</PortraitScannerOrientationF200>" +
            "<ShowCountdownTimerF200>Yes</ShowCountdownTimerF200><PortraitScannerOrientationR200>Yes</PortraitScannerOrientationR200>" +
            "<ShowCountdownTimerR200>Yes</ShowCountdownTimerR200><PortraitScannerOrientationF250>No</PortraitScannerOrientationF250>" +
            "<ShowCountdownTimerF250>No</ShowCountdownTimerF250><PortraitScannerOrientationPrimeSense>No</PortraitScannerOrientationPrimeSense>" +
            "<ShowCountdownTimerPrimeSense>No</ShowCountdownTimerPrimeSense><ShowHelpCenter>No</ShowHelpCenter>" +
            "<UseAdvancedTracking>Yes</UseAdvancedTracking><PreviousActivation>Yes</PreviousActivation></Settings></SenseConfiguration>";

        /// <summary>
        /// FullFile as read: Yes/No and Show/Hide become True/False, and numbers are kept as
        /// written, including Resolution 2.
        /// </summary>
        private const string FullValues =
            "language=Japanese firstRun=False showIntroVideo=False lastScanTip=7 resolution=2 targetRing=False " +
            "objectRecognition=False displayStyle=1 displayTextures=False brightnessCorrection=True colorScanFill=True " +
            "target=2 objectSize=1 trackAssist=True promptForImageCapture=False showHelpCenter=False " +
            "portraitF200=True showCountdownTimerF200=True portraitR200=True showCountdownTimerR200=True " +
            "portraitF250=False showCountdownTimerF250=False portraitPrimeSense=False showCountdownTimerPrimeSense=False " +
            "advancedTracking=True previousActivation=True";

        /// <summary>
        /// The comparisons also depend on the order GetFields returns; bool values print as
        /// "True"/"False", which the constants match.
        /// </summary>
        private static string Values(SenseInfo senseInfo)
        {
            return string.Join(" ", new object[] { senseInfo.applicationInfo, senseInfo.settingsInfo }
                .SelectMany(info => info.GetType().GetFields().Select(field => field.Name + "=" + field.GetValue(info))));
        }

        private static string FileWith(string xml)
        {
            // GetTempFileName creates an empty file, which WriteAllText then overwrites; the files
            // are not deleted afterwards.
            string filePath = Path.GetTempFileName();
            File.WriteAllText(filePath, xml);
            return filePath;
        }

        private static SenseInfo ReadFullFile()
        {
            SenseInfo senseInfo = new SenseInfo();
            senseInfo.ReadXML(FileWith(FullFile));
            return senseInfo;
        }

        [Theory]
        [InlineData("de-DE", "German")]
        [InlineData("nl-NL", "English")]
        public void NewInstanceHasDefaultsWithLanguageOfUICulture(string culture, string language)
        {
            // The expected language follows Application.systemLanguage through GetValidLanguage:
            // "de" has the English name German, which is in the enum, while "nl" gives Dutch,
            // which is not, so Unknown, which becomes English.
            CultureInfo.CurrentUICulture = new CultureInfo(culture);
            Assert.Equal(Defaults.Replace("German", language), Values(new SenseInfo()));
        }

        [Fact]
        public void GetValidLanguageKeepsOfferedLanguagesAndGivesEnglishOtherwise()
        {
            Assert.Equal("Korean", Utilities.GetValidLanguage("Korean"));
            Assert.Equal("English", Utilities.GetValidLanguage("Unknown"));
            Assert.Equal("English", Utilities.GetValidLanguage("Dutch"));
        }

        [Fact]
        public void ReadXMLFillsEveryFieldFromFullFile()
        {
            Assert.Equal(FullValues, Values(ReadFullFile()));
        }

        [Fact]
        public void MissingFileAndFileWithoutSectionsGiveDefaults()
        {
            CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
            // The first path is a new GUID name, so no file exists; the second path holds only the
            // root element.
            foreach (string filePath in new[] { Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"), FileWith("<SenseConfiguration/>") })
            {
                // Starting from full-file values shows that the read resets every field to its
                // default rather than leaving the earlier values.
                SenseInfo senseInfo = ReadFullFile();
                senseInfo.ReadXML(filePath);
                Assert.Equal(Defaults, Values(senseInfo));
            }
        }

        [Fact]
        public void WordsAreExactAndDisplayTexturesTestIsInverted()
        {
            SenseInfo senseInfo = new SenseInfo();
            // Words must match exactly: "yes", "true" and "Yes" in place of "Show" count as false.
            // DisplayTextures is true for any word except exactly "No", so lowercase "no" gives
            // True. Language is stored as read and is not checked against the offered languages.
            senseInfo.ReadXML(FileWith(
                "<SenseConfiguration><Application><Language>Klingon</Language><FirstRun>yes</FirstRun><ShowIntroVideo>true</ShowIntroVideo></Application>" +
                "<Settings><Resolution>1</Resolution><TargetRing>Yes</TargetRing><ObjectRecognition>Show</ObjectRecognition>" +
                "<DisplayStyle>0</DisplayStyle><DisplayTextures>no</DisplayTextures><TrackAssist>Show</TrackAssist></Settings></SenseConfiguration>"));
            Assert.Equal("Klingon", senseInfo.applicationInfo.language);
            Assert.False(senseInfo.applicationInfo.firstRun);
            Assert.False(senseInfo.applicationInfo.showIntroVideo);
            Assert.False(senseInfo.settingsInfo.targetRing);
            Assert.True(senseInfo.settingsInfo.objectRecognition);
            Assert.True(senseInfo.settingsInfo.displayTextures);
            Assert.False(senseInfo.settingsInfo.trackAssist);
        }

        [Fact]
        public void AbsentOptionalElementsFallBackOneByOneExceptThreeThatKeepTheirValues()
        {
            SenseInfo senseInfo = ReadFullFile();
            senseInfo.ReadXML(FileWith(
                "<SenseConfiguration><Application><Language>Japanese</Language><FirstRun>No</FirstRun><ShowIntroVideo>No</ShowIntroVideo></Application>" +
                "<Settings><Resolution>2</Resolution><TargetRing>Hide</TargetRing><ObjectRecognition>Hide</ObjectRecognition>" +
                "<DisplayStyle>1</DisplayStyle></Settings></SenseConfiguration>"));
            // Absent elements go back to their defaults, for example lastScanTip 0 and
            // showHelpCenter True. Only target (2), objectSize (1) and promptForImageCapture
            // (False) keep their full-file values.
            Assert.Equal(
                "language=Japanese firstRun=False showIntroVideo=False lastScanTip=0 resolution=2 targetRing=False " +
                "objectRecognition=False displayStyle=1 displayTextures=True brightnessCorrection=False colorScanFill=False " +
                "target=2 objectSize=1 trackAssist=False promptForImageCapture=False showHelpCenter=True " +
                "portraitF200=False showCountdownTimerF200=False portraitR200=False showCountdownTimerR200=False " +
                "portraitF250=True showCountdownTimerF250=True portraitPrimeSense=True showCountdownTimerPrimeSense=True " +
                "advancedTracking=False previousActivation=False",
                Values(senseInfo));
        }

        [Fact]
        public void MalformedXMLThrowsAndChangesNothing()
        {
            SenseInfo senseInfo = ReadFullFile();
            // The unclosed document must throw before anything is assigned, so every full-file
            // value survives.
            Assert.Throws<XmlException>(() => senseInfo.ReadXML(FileWith("<SenseConfiguration><Application>")));
            Assert.Equal(FullValues, Values(senseInfo));
        }

        [Fact]
        public void NonNumericLastScanTipThrowsFormatException()
        {
            string xml = FullFile.Replace("<LastScanTip>7</LastScanTip>", "<LastScanTip>seven</LastScanTip>");
            // A bad number gives FormatException, not XmlException.
            Assert.Throws<FormatException>(() => new SenseInfo().ReadXML(FileWith(xml)));
        }

        [Fact]
        public void RemapResolutionTurnsLegacySizesIntoIndices()
        {
            SenseInfo senseInfo = new SenseInfo();
            // Pairs of input and expected result: 256 gives 0, 384 gives 1, 512 and 768 give 3,
            // and 1024 gives 0. Values 0, 4 and -1 stay as they are, and 5 becomes 0. Each round
            // sets resolution first, so the result of the previous round does not matter.
            int[,] remaps = { { 256, 0 }, { 384, 1 }, { 512, 3 }, { 768, 3 }, { 1024, 0 }, { 5, 0 }, { 4, 4 }, { 0, 0 }, { -1, -1 } };
            for (int i = 0; i < remaps.GetLength(0); i++)
            {
                senseInfo.settingsInfo.resolution = remaps[i, 0];
                senseInfo.RemapResolution();
                Assert.Equal(remaps[i, 1], senseInfo.settingsInfo.resolution);
            }

            // ReadXML applies the same remap, so 384 read from the file gives 1.
            senseInfo.ReadXML(FileWith(FullFile.Replace("<Resolution>2</Resolution>", "<Resolution>384</Resolution>")));
            Assert.Equal(1, senseInfo.settingsInfo.resolution);
        }

        [Fact]
        public void WriteXMLReadsBackTheSameValues()
        {
            string filePath = Path.GetTempFileName();
            // Reading the output into a fresh instance and getting FullValues again shows that
            // WriteXML writes every field in a form ReadXML reads back.
            ReadFullFile().WriteXML(filePath);
            SenseInfo senseInfo = new SenseInfo();
            senseInfo.ReadXML(filePath);
            Assert.Equal(FullValues, Values(senseInfo));
        }
    }
}
