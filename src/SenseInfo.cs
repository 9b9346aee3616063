/*
 * Holds the application's preferences in two nested objects, fills them with defaults on
 * construction, and converts them to and from an XML document whose root is SenseConfiguration,
 * with an Application section and a Settings section. ReadXML first loads the file text into the
 * shared xmlDoc field, then parseXml copies each element into applicationInfo or settingsInfo.
 * When an element or a whole section is absent, parseXml falls back to defaults. WriteXML builds a
 * fresh document from the current field values and saves it. Booleans are stored as Yes/No text,
 * or Show/Hide for two settings, and numbers as decimal text.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

namespace Syrevex
{
    /// <summary>
    /// Typical use is to construct an instance, which gives all defaults, optionally call ReadXML,
    /// change the public fields, then call WriteXML. The constructor creates both nested objects,
    /// so they are non-null unless a caller replaces them.
    /// </summary>
    public class SenseInfo
    {
        /// <summary>
        /// Set by loadXMLFromAssest and read only by parseXml, so parsing depends on a load having
        /// run first. Each load replaces it with a new document.
        /// </summary>
        private XmlDocument xmlDoc;
        private string path;
        private string fileInfo;
        private TextAsset textXml;

        /// <summary>
        /// Public and mutable; WriteXML serializes whatever these two objects hold when it is
        /// called.
        /// </summary>
        public ApplicationInfo applicationInfo;
        public SettingsInfo settingsInfo;

        /// <summary>
        /// Each field corresponds to a child element of the Application section, matched by name in
        /// parseXml and WriteXML.
        /// </summary>
        public class ApplicationInfo
        {
            public string language;
            public bool firstRun;
            public bool showIntroVideo;
            /// <summary>
            /// The constructor does not set this, so it stays at the int default of 0 until a file
            /// is parsed.
            /// </summary>
            public int lastScanTip;
        }

        /// <summary>
        /// Each field corresponds to a child element of Settings, but some element names differ
        /// from the field names: portraitX is stored as PortraitScannerOrientationX and
        /// advancedTracking as UseAdvancedTracking.
        /// </summary>
        public class SettingsInfo
        {
            /// <summary>
            /// After parsing this holds a small index; raw values above 4 read from a file are
            /// converted by RemapResolution.
            /// </summary>
            public int resolution;
            public bool targetRing;
            public bool objectRecognition;
            public int displayStyle;
            public bool displayTextures;
            public bool brightnessCorrection;
            public bool colorScanFill;
            public int target;
            public int objectSize;
            public bool trackAssist;
            public bool promptForImageCapture;
            public bool showHelpCenter;
            public bool portraitF200;
            public bool showCountdownTimerF200;
            public bool portraitR200;
            public bool showCountdownTimerR200;
            public bool portraitF250;
            public bool showCountdownTimerF250;
            public bool portraitPrimeSense;
            public bool showCountdownTimerPrimeSense;
            public bool advancedTracking;
            public bool previousActivation;
        }

        /// <summary>
        /// The defaults set here match the fallback values in parseXml's else branches, so a change
        /// to one set of defaults needs the same change in the other to keep fresh and unparsed
        /// instances consistent.
        /// </summary>
        public SenseInfo()
        {
            applicationInfo = new ApplicationInfo();
            settingsInfo = new SettingsInfo();

            // Create new application defaults.
            // Map system language to valid applicationInfo.language
            applicationInfo.language = Utilities.GetValidLanguage(Application.systemLanguage.ToString());
            applicationInfo.firstRun = true;
            applicationInfo.showIntroVideo = true;

            // These settings values are the same list that parseXml assigns when the Settings
            // section is missing.
            settingsInfo.resolution = 0;
            settingsInfo.targetRing = true;
            settingsInfo.objectRecognition = true;
            settingsInfo.displayStyle = 0;
            settingsInfo.displayTextures = true;
            settingsInfo.brightnessCorrection = false;
            settingsInfo.colorScanFill = false;
            settingsInfo.target = 0;
            settingsInfo.objectSize = 3;
            settingsInfo.trackAssist = false;
            settingsInfo.promptForImageCapture = true;
            settingsInfo.showHelpCenter = true;
            settingsInfo.portraitF200 = false;
            settingsInfo.showCountdownTimerF200 = false;
            settingsInfo.portraitR200 = false;
            settingsInfo.showCountdownTimerR200 = false;
            settingsInfo.portraitF250 = true;
            settingsInfo.showCountdownTimerF250 = true;
            settingsInfo.portraitPrimeSense = true;
            settingsInfo.showCountdownTimerPrimeSense = true;
            settingsInfo.advancedTracking = false;
            settingsInfo.previousActivation = false;
        }

        /// <summary>
        /// Reads the whole file as text and parses it. If the file does not exist, xmlDoc stays an
        /// empty document with no root, so both XPath queries in parseXml return null and both
        /// sections fall back to defaults. Malformed text makes LoadXml throw an XmlException that
        /// propagates out of ReadXML.
        /// </summary>
        private void loadXMLFromAssest(string filePath)
        {
            xmlDoc = new XmlDocument();
            // With no resolver, the document does not fetch external resources such as DTDs
            // referenced from the file.
            xmlDoc.XmlResolver = null;
            // File.Exists returns false, not an exception, for a null or invalid path, which leads
            // to the empty-document case.
            if (File.Exists(filePath))
            {
                xmlDoc.LoadXml(File.ReadAllText(filePath));
            }
        }

        /// <summary>
        /// Handles the Application and Settings sections independently, so a file may supply one
        /// section and take defaults for the other. The XPath paths are absolute and
        /// case-sensitive, so the root element must be named exactly SenseConfiguration.
        /// </summary>
        private void parseXml()
        {
            XmlNode applicationNode = xmlDoc.SelectSingleNode("/SenseConfiguration/Application");
            if (applicationNode != null)
            {
                // Language, FirstRun and ShowIntroVideo are read without a presence check, so they
                // must exist whenever Application does. Otherwise SelectSingleNode returns null
                // and reading InnerText throws a NullReferenceException.
                applicationInfo.language = applicationNode.SelectSingleNode("Language").InnerText;

                string firstRun = applicationNode.SelectSingleNode("FirstRun").InnerText;
                // This is an exact, case-sensitive comparison, so text such as "yes" or "True"
                // reads as false.
                applicationInfo.firstRun = (firstRun == "Yes") ? true : false;

                string showIntroVideo = applicationNode.SelectSingleNode("ShowIntroVideo").InnerText;
                applicationInfo.showIntroVideo = (showIntroVideo == "Yes") ? true : false;

                // LastScanTip is optional; a file without it gets 0.
                if (applicationNode.SelectSingleNode("LastScanTip") != null)
                {
                    string lastScanTip = applicationNode.SelectSingleNode("LastScanTip").InnerText;
                    // Convert.ToInt16 throws a FormatException for non-numeric text and an
                    // OverflowException outside -32768 to 32767. The short result is widened into
                    // the int field.
                    applicationInfo.lastScanTip = Convert.ToInt16(lastScanTip);
                }
                else
                {
                    applicationInfo.lastScanTip = 0;
                }
            }
            else
            {
                // Parsing failed or file was empty. Set defaults.
                applicationInfo.language = Utilities.GetValidLanguage(Application.systemLanguage.ToString());
                applicationInfo.firstRun = true;
                applicationInfo.showIntroVideo = true;
                // Reset explicitly here, so a reused instance does not keep a tip value from an
                // earlier read.
                applicationInfo.lastScanTip = 0;
            }

            // This is looked up even when Application was missing, so settings from a file without
            // an Application section are still applied.
            XmlNode settingsNode = xmlDoc.SelectSingleNode("/SenseConfiguration/Settings");

            if (settingsNode != null)
            {
                // Resolution, TargetRing, ObjectRecognition and DisplayStyle have no presence
                // check and must exist whenever Settings does.
                string resolution = settingsNode.SelectSingleNode("Resolution").InnerText;
                // The remap runs straight after the raw value is stored so that later code only
                // sees indices. For example, a stored 384 becomes 1, while a stored 2 is left as
                // is.
                settingsInfo.resolution = Convert.ToInt16(resolution);
                RemapResolution(); // Remap legacy resolution values

                string targetRing = settingsNode.SelectSingleNode("TargetRing").InnerText;
                // TargetRing and ObjectRecognition use the Show/Hide pair that WriteXML emits. Any
                // other text, including "Yes", reads as false.
                settingsInfo.targetRing = (targetRing == "Show") ? true : false;

                string objectRecognition = settingsNode.SelectSingleNode("ObjectRecognition").InnerText;
                settingsInfo.objectRecognition = (objectRecognition == "Show") ? true : false;

                string displayStyle = settingsNode.SelectSingleNode("DisplayStyle").InnerText;
                settingsInfo.displayStyle = Convert.ToInt16(displayStyle);

                // A missing element gives true, the same as the constructor default.
                if (settingsNode.SelectSingleNode("DisplayTextures") != null)
                {
                    string displayTextures = settingsNode.SelectSingleNode("DisplayTextures").InnerText;
                    // The test is inverted compared with the other flags: only the exact text "No"
                    // turns textures off, and empty or differently cased text keeps them on.
                    settingsInfo.displayTextures = (displayTextures == "No") ? false : true;
                }
                else
                {
                    settingsInfo.displayTextures = true;
                }

                if (settingsNode.SelectSingleNode("TrackAssist") != null)
                {
                    string trackAssist = settingsNode.SelectSingleNode("TrackAssist").InnerText;
                    settingsInfo.trackAssist = (trackAssist == "Yes") ? true : false;
                }
                else
                {
                    settingsInfo.trackAssist = false;
                }

                if (settingsNode.SelectSingleNode("BrightnessCorrection") != null)
                {
                    string brightnessCorrection = settingsNode.SelectSingleNode("BrightnessCorrection").InnerText;
                    settingsInfo.brightnessCorrection = (brightnessCorrection == "Yes") ? true : false;
                }
                else
                {
                    settingsInfo.brightnessCorrection = false;
                }

                if (settingsNode.SelectSingleNode("ColorScanFill") != null)
                {
                    string colorScanFill = settingsNode.SelectSingleNode("ColorScanFill").InnerText;
                    settingsInfo.colorScanFill = (colorScanFill == "Yes") ? true : false;
                }
                else
                {
                    settingsInfo.colorScanFill = false;
                }

                // Target, ObjectSize and PromptForImageCapture have no else branch, so a missing
                // element leaves the current value. On a fresh instance that is the constructor
                // default; on a reused instance it is whatever an earlier read or caller left.
                if (settingsNode.SelectSingleNode("Target") != null)
                {
                    string target = settingsNode.SelectSingleNode("Target").InnerText;
                    settingsInfo.target = Convert.ToInt16(target);
                }

                if (settingsNode.SelectSingleNode("ObjectSize") != null)
                {
                    string objectSize = settingsNode.SelectSingleNode("ObjectSize").InnerText;
                    // No range check is applied, so any value that fits in a short is accepted.
                    settingsInfo.objectSize = Convert.ToInt16(objectSize);
                }

                if (settingsNode.SelectSingleNode("PromptForImageCapture") != null)
                {
                    string promptForImageCapture = settingsNode.SelectSingleNode("PromptForImageCapture").InnerText;
                    settingsInfo.promptForImageCapture = (promptForImageCapture == "Yes") ? true : false;
                }

                // The four camera-specific orientation and countdown pairs fall back differently
                // when missing: F200 and R200 default to false, while F250 and PrimeSense default
                // to true, matching the constructor.
                if (settingsNode.SelectSingleNode("PortraitScannerOrientationF200") != null)
                {
                    string portraitF200 = settingsNode.SelectSingleNode("PortraitScannerOrientationF200").InnerText;
                    settingsInfo.portraitF200 = (portraitF200 == "Yes") ? true : false;
                }
                else
                {
                    settingsInfo.portraitF200 = false;
                }

                if (settingsNode.SelectSingleNode("ShowCountdownTimerF200") != null)
                {
                    string showCountdownTimerF200 = settingsNode.SelectSingleNode("ShowCountdownTimerF200").InnerText;
                    settingsInfo.showCountdownTimerF200 = (showCountdownTimerF200 == "Yes") ? true : false;
                }
                else
                {
                    settingsInfo.showCountdownTimerF200 = false;
                }

                if (settingsNode.SelectSingleNode("PortraitScannerOrientationR200") != null)
                {
                    string portraitR200 = settingsNode.SelectSingleNode("PortraitScannerOrientationR200").InnerText;
                    settingsInfo.portraitR200 = (portraitR200 == "Yes") ? true : false;
                }
                else
                {
                    settingsInfo.portraitR200 = false;
                }

                if (settingsNode.SelectSingleNode("ShowCountdownTimerR200") != null)
                {
                    string showCountdownTimerR200 = settingsNode.SelectSingleNode("ShowCountdownTimerR200").InnerText;
                    settingsInfo.showCountdownTimerR200 = (showCountdownTimerR200 == "Yes") ? true : false;
                }
                else
                {
                    settingsInfo.showCountdownTimerR200 = false;
                }

                if (settingsNode.SelectSingleNode("PortraitScannerOrientationF250") != null)
                {
                    string portraitF250 = settingsNode.SelectSingleNode("PortraitScannerOrientationF250").InnerText;
                    settingsInfo.portraitF250 = (portraitF250 == "Yes") ? true : false;
                }
                else
                {
                    settingsInfo.portraitF250 = true;
                }

                if (settingsNode.SelectSingleNode("ShowCountdownTimerF250") != null)
                {
                    string showCountdownTimerF250 = settingsNode.SelectSingleNode("ShowCountdownTimerF250").InnerText;
                    settingsInfo.showCountdownTimerF250 = (showCountdownTimerF250 == "Yes") ? true : false;
                }
                else
                {
                    settingsInfo.showCountdownTimerF250 = true;
                }

                if (settingsNode.SelectSingleNode("PortraitScannerOrientationPrimeSense") != null)
                {
                    string portraitPrimeSense = settingsNode.SelectSingleNode("PortraitScannerOrientationPrimeSense").InnerText;
                    settingsInfo.portraitPrimeSense = (portraitPrimeSense == "Yes") ? true : false;
                }
                else
                {
                    settingsInfo.portraitPrimeSense = true;
                }

                if (settingsNode.SelectSingleNode("ShowCountdownTimerPrimeSense") != null)
                {
                    string showCountdownTimerPrimeSense = settingsNode.SelectSingleNode("ShowCountdownTimerPrimeSense").InnerText;
                    settingsInfo.showCountdownTimerPrimeSense = (showCountdownTimerPrimeSense == "Yes") ? true : false;
                }
                else
                {
                    settingsInfo.showCountdownTimerPrimeSense = true;
                }

                if (settingsNode.SelectSingleNode("ShowHelpCenter") != null)
                {
                    string showHelpCenter = settingsNode.SelectSingleNode("ShowHelpCenter").InnerText;
                    settingsInfo.showHelpCenter = (showHelpCenter == "Yes") ? true : false;
                }
                else
                {
                    settingsInfo.showHelpCenter = true;
                }

                // The element is named UseAdvancedTracking even though the field is
                // advancedTracking.
                if (settingsNode.SelectSingleNode("UseAdvancedTracking") != null)
                {
                    string advancedTracking = settingsNode.SelectSingleNode("UseAdvancedTracking").InnerText;
                    settingsInfo.advancedTracking = (advancedTracking == "Yes") ? true : false;
                }
                else
                {
                    settingsInfo.advancedTracking = false;
                }

                if (settingsNode.SelectSingleNode("PreviousActivation") != null)
                {
                    string previousActivation = settingsNode.SelectSingleNode("PreviousActivation").InnerText;
                    settingsInfo.previousActivation = (previousActivation == "Yes") ? true : false;
                }
                else
                {
                    settingsInfo.previousActivation = false;
                }
            }
            else
            {
                // Without a Settings section every setting is reset, including Target, ObjectSize
                // and PromptForImageCapture, which keep their old values when only their own
                // element is missing.
                settingsInfo.resolution = 0;
                settingsInfo.targetRing = true;
                settingsInfo.objectRecognition = true;
                settingsInfo.displayStyle = 0;
                settingsInfo.displayTextures = true;
                settingsInfo.brightnessCorrection = false;
                settingsInfo.colorScanFill = false;
                settingsInfo.target = 0;
                settingsInfo.objectSize = 3;
                settingsInfo.trackAssist = false;
                settingsInfo.promptForImageCapture = true;
                settingsInfo.showHelpCenter = true;
                settingsInfo.portraitF200 = false;
                settingsInfo.showCountdownTimerF200 = false;
                settingsInfo.portraitR200 = false;
                settingsInfo.showCountdownTimerR200 = false;
                settingsInfo.portraitF250 = true;
                settingsInfo.showCountdownTimerF250 = true;
                settingsInfo.portraitPrimeSense = true;
                settingsInfo.showCountdownTimerPrimeSense = true;
                settingsInfo.advancedTracking = false;
                settingsInfo.previousActivation = false;
            }
        }

        /// <summary>
        /// Values of 4 or less, including negatives, are left unchanged. Larger values are mapped:
        /// 256 to 0, 384 to 1, both 512 and 768 to 3, and anything else, for example 1024, to 0.
        /// Every result is at most 3, so calling it again has no further effect.
        /// </summary>
        public void RemapResolution()
        {
            // Anything at or below 4 is treated as an index that is already in the current form.
            if (settingsInfo.resolution > 4)
            {
                // This configuration has legacy values. Options were 256, 384, 512 and 768
                switch (settingsInfo.resolution)
                {
                    case 256:
                        settingsInfo.resolution = 0;
                        break;
                    case 384:
                        settingsInfo.resolution = 1;
                        break;
                    case 512: // Remove option of 512
                        settingsInfo.resolution = 3;
                        break;
                    case 768: // Remove option of 768
                        settingsInfo.resolution = 3;
                        break;
                    // This branch only sees values above 4 that are not one of the four listed
                    // sizes.
                    default:
                        settingsInfo.resolution = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Loading must come before parsing because parseXml reads the xmlDoc that
        /// loadXMLFromAssest sets. Exceptions from either step propagate. If parsing throws partway
        /// through, the fields assigned before the failure keep their new values.
        /// </summary>
        public void ReadXML(string filePath)
        {
            loadXMLFromAssest(filePath);
            parseXml();
        }

        /// <summary>
        /// Builds a new document and does not use xmlDoc. Every field is written, including the
        /// ones parseXml treats as optional, so a file saved here and read back restores the same
        /// values. Resolution is written as its current index, which passes through RemapResolution
        /// unchanged when it is 4 or less.
        /// </summary>
        public void WriteXML(string filePath)
        {
            // Save current configuration
            XmlDocument xmlDocument = new XmlDocument();

            // The declaration is appended first so it comes before the root element, and it
            // declares UTF-8 encoding for the saved file.
            XmlNode newNode = xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmlDocument.AppendChild(newNode);

            // This root name must match the /SenseConfiguration prefix that parseXml queries.
            XmlNode configElement = xmlDocument.CreateElement("SenseConfiguration");
            xmlDocument.AppendChild(configElement);

            // The section is filled with children before it is attached to the root. parseXml
            // looks elements up by name, so the order of the appends affects only the layout of
            // the file.
            XmlNode applicationElement = xmlDocument.CreateElement("Application");

            XmlNode languageElement = xmlDocument.CreateElement("Language");
            languageElement.InnerText = applicationInfo.language;
            applicationElement.AppendChild(languageElement);

            XmlNode firstRunElement = xmlDocument.CreateElement("FirstRun");
            firstRunElement.InnerText = (applicationInfo.firstRun) ? "Yes" : "No";
            applicationElement.AppendChild(firstRunElement);

            XmlNode showIntroVideoElement = xmlDocument.CreateElement("ShowIntroVideo");
            showIntroVideoElement.InnerText = (applicationInfo.showIntroVideo) ? "Yes" : "No";
            applicationElement.AppendChild(showIntroVideoElement);

            XmlNode lastScanTipElement = xmlDocument.CreateElement("LastScanTip");
            lastScanTipElement.InnerText = Convert.ToString(applicationInfo.lastScanTip);
            applicationElement.AppendChild(lastScanTipElement);

            configElement.AppendChild(applicationElement);

            XmlNode settingsElement = xmlDocument.CreateElement("Settings");

            XmlNode resolutionElement = xmlDocument.CreateElement("Resolution");
            resolutionElement.InnerText = Convert.ToString(settingsInfo.resolution);
            settingsElement.AppendChild(resolutionElement);

            XmlNode ringElement = xmlDocument.CreateElement("TargetRing");
            // These two settings use Show/Hide rather than Yes/No, matching the strings parseXml
            // compares against.
            ringElement.InnerText = (settingsInfo.targetRing) ? "Show" : "Hide";
            settingsElement.AppendChild(ringElement);

            XmlNode recognitionElement = xmlDocument.CreateElement("ObjectRecognition");
            recognitionElement.InnerText = (settingsInfo.objectRecognition) ? "Show" : "Hide";
            settingsElement.AppendChild(recognitionElement);

            XmlNode displayElement = xmlDocument.CreateElement("DisplayStyle");
            displayElement.InnerText = Convert.ToString(settingsInfo.displayStyle);
            settingsElement.AppendChild(displayElement);

            XmlNode displayTexturesElement = xmlDocument.CreateElement("DisplayTextures");
            // The value is written as Yes/No, although parseXml only checks for "No" when reading
            // it back.
            displayTexturesElement.InnerText = (settingsInfo.displayTextures) ? "Yes" : "No";
            settingsElement.AppendChild(displayTexturesElement);

            XmlNode brightnessCorrectionelement = xmlDocument.CreateElement("BrightnessCorrection");
            brightnessCorrectionelement.InnerText = (settingsInfo.brightnessCorrection) ? "Yes" : "No";
            settingsElement.AppendChild(brightnessCorrectionelement);

            XmlNode colorScanFillelement = xmlDocument.CreateElement("ColorScanFill");
            colorScanFillelement.InnerText = (settingsInfo.colorScanFill) ? "Yes" : "No";
            settingsElement.AppendChild(colorScanFillelement);

            XmlNode targetElement = xmlDocument.CreateElement("Target");
            targetElement.InnerText = Convert.ToString(settingsInfo.target);
            settingsElement.AppendChild(targetElement);

            XmlNode objectSizeElement = xmlDocument.CreateElement("ObjectSize");
            objectSizeElement.InnerText = Convert.ToString(settingsInfo.objectSize);
            settingsElement.AppendChild(objectSizeElement);

            XmlNode trackAssistElement = xmlDocument.CreateElement("TrackAssist");
            trackAssistElement.InnerText = (settingsInfo.trackAssist) ? "Yes" : "No";
            settingsElement.AppendChild(trackAssistElement);

            XmlNode promptForImageCaptureElement = xmlDocument.CreateElement("PromptForImageCapture");
            promptForImageCaptureElement.InnerText = (settingsInfo.promptForImageCapture) ? "Yes" : "No";
            settingsElement.AppendChild(promptForImageCaptureElement);

            XmlNode portraitF200Element = xmlDocument.CreateElement("PortraitScannerOrientationF200");
            portraitF200Element.InnerText = (settingsInfo.portraitF200) ? "Yes" : "No";
            settingsElement.AppendChild(portraitF200Element);

            XmlNode showCountdownTimerF200Element = xmlDocument.CreateElement("ShowCountdownTimerF200");
            showCountdownTimerF200Element.InnerText = (settingsInfo.showCountdownTimerF200) ? "Yes" : "No";
            settingsElement.AppendChild(showCountdownTimerF200Element);

            XmlNode portraitR200Element = xmlDocument.CreateElement("PortraitScannerOrientationR200");
            portraitR200Element.InnerText = (settingsInfo.portraitR200) ? "Yes" : "No";
            settingsElement.AppendChild(portraitR200Element);

            XmlNode showCountdownTimerR200Element = xmlDocument.CreateElement("ShowCountdownTimerR200");
            showCountdownTimerR200Element.InnerText = (settingsInfo.showCountdownTimerR200) ? "Yes" : "No";
            settingsElement.AppendChild(showCountdownTimerR200Element);

            XmlNode portraitF250Element = xmlDocument.CreateElement("PortraitScannerOrientationF250");
            portraitF250Element.InnerText = (settingsInfo.portraitF250) ? "Yes" : "No";
            settingsElement.AppendChild(portraitF250Element);

            XmlNode showCountdownTimerF250Element = xmlDocument.CreateElement("ShowCountdownTimerF250");
            showCountdownTimerF250Element.InnerText = (settingsInfo.showCountdownTimerF250) ? "Yes" : "No";
            settingsElement.AppendChild(showCountdownTimerF250Element);

            XmlNode portraitPrimeSenseElement = xmlDocument.CreateElement("PortraitScannerOrientationPrimeSense");
            portraitPrimeSenseElement.InnerText = (settingsInfo.portraitPrimeSense) ? "Yes" : "No";
            settingsElement.AppendChild(portraitPrimeSenseElement);

            XmlNode showCountdownTimerPrimeSenseElement = xmlDocument.CreateElement("ShowCountdownTimerPrimeSense");
            showCountdownTimerPrimeSenseElement.InnerText = (settingsInfo.showCountdownTimerPrimeSense) ? "Yes" : "No";
            settingsElement.AppendChild(showCountdownTimerPrimeSenseElement);

            XmlNode showHelpCenterElement = xmlDocument.CreateElement("ShowHelpCenter");
            showHelpCenterElement.InnerText = (settingsInfo.showHelpCenter) ? "Yes" : "No";
            settingsElement.AppendChild(showHelpCenterElement);

            XmlNode advancedElement = xmlDocument.CreateElement("UseAdvancedTracking");
            advancedElement.InnerText = (settingsInfo.advancedTracking) ? "Yes" : "No";
            settingsElement.AppendChild(advancedElement);

            XmlNode previousActivationElement = xmlDocument.CreateElement("PreviousActivation");
            previousActivationElement.InnerText = (settingsInfo.previousActivation) ? "Yes" : "No";
            settingsElement.AppendChild(previousActivationElement);

            configElement.AppendChild(settingsElement);
            // Writes to filePath and replaces any existing file there. I/O errors from Save
            // propagate to the caller.
            xmlDocument.Save(filePath);
        }
    }
}
