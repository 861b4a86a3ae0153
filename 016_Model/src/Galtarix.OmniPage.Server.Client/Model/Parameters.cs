using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text;

namespace Galtarix.OmniPage.Server.Client.Model
{
    /// <summary>
    /// Job parameters.
    /// </summary>
    [DataContract]
    public class Parameters : IEquatable<Parameters>, IValidatableObject
    {
        /// <summary>
        /// Defines RecognitionTradeoff
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum RecognitionTradeoffEnum
        {
            /// <summary>
            /// Enum Accuracy for value: accuracy
            /// </summary>
            [EnumMember(Value = "accuracy")]
            Accuracy = 1,
            
            /// <summary>
            /// Enum Balanced for value: balanced
            /// </summary>
            [EnumMember(Value = "balanced")]
            Balanced = 2,
            
            /// <summary>
            /// Enum Speed for value: speed
            /// </summary>
            [EnumMember(Value = "speed")]
            Speed = 3        }

        /// <summary>
        /// Gets or Sets RecognitionTradeoff
        /// </summary>
        [DataMember(Name="recognitionTradeoff", EmitDefaultValue=false)]
        public RecognitionTradeoffEnum? RecognitionTradeoff { get; set; }
        /// <summary>
        /// Defines LayoutTradeoff
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum LayoutTradeoffEnum
        {
            /// <summary>
            /// Enum Accuracy for value: accuracy
            /// </summary>
            [EnumMember(Value = "accuracy")]
            Accuracy = 1,
            
            /// <summary>
            /// Enum Balanced for value: balanced
            /// </summary>
            [EnumMember(Value = "balanced")]
            Balanced = 2,
            
            /// <summary>
            /// Enum Speed for value: speed
            /// </summary>
            [EnumMember(Value = "speed")]
            Speed = 3        }

        /// <summary>
        /// Gets or Sets LayoutTradeoff
        /// </summary>
        [DataMember(Name="layoutTradeoff", EmitDefaultValue=false)]
        public LayoutTradeoffEnum? LayoutTradeoff { get; set; }
        /// <summary>
        /// Defines RecognitionLanguages
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum RecognitionLanguagesEnum
        {
            /// <summary>
            /// Enum English for value: English
            /// </summary>
            [EnumMember(Value = "English")]
            English = 1,
            
            /// <summary>
            /// Enum German for value: German
            /// </summary>
            [EnumMember(Value = "German")]
            German = 2,
            
            /// <summary>
            /// Enum Spanish for value: Spanish
            /// </summary>
            [EnumMember(Value = "Spanish")]
            Spanish = 3,
            
            /// <summary>
            /// Enum Portuguese for value: Portuguese
            /// </summary>
            [EnumMember(Value = "Portuguese")]
            Portuguese = 4,
            
            /// <summary>
            /// Enum French for value: French
            /// </summary>
            [EnumMember(Value = "French")]
            French = 5,
            
            /// <summary>
            /// Enum Italian for value: Italian
            /// </summary>
            [EnumMember(Value = "Italian")]
            Italian = 6,
            
            /// <summary>
            /// Enum Afrikaans for value: Afrikaans
            /// </summary>
            [EnumMember(Value = "Afrikaans")]
            Afrikaans = 7,
            
            /// <summary>
            /// Enum Albanian for value: Albanian
            /// </summary>
            [EnumMember(Value = "Albanian")]
            Albanian = 8,
            
            /// <summary>
            /// Enum Arabic for value: Arabic
            /// </summary>
            [EnumMember(Value = "Arabic")]
            Arabic = 9,
            
            /// <summary>
            /// Enum Aymara for value: Aymara
            /// </summary>
            [EnumMember(Value = "Aymara")]
            Aymara = 10,
            
            /// <summary>
            /// Enum Basque for value: Basque
            /// </summary>
            [EnumMember(Value = "Basque")]
            Basque = 11,
            
            /// <summary>
            /// Enum Bemba for value: Bemba
            /// </summary>
            [EnumMember(Value = "Bemba")]
            Bemba = 12,
            
            /// <summary>
            /// Enum Blackfoot for value: Blackfoot
            /// </summary>
            [EnumMember(Value = "Blackfoot")]
            Blackfoot = 13,
            
            /// <summary>
            /// Enum Breton for value: Breton
            /// </summary>
            [EnumMember(Value = "Breton")]
            Breton = 14,
            
            /// <summary>
            /// Enum Bugotu for value: Bugotu
            /// </summary>
            [EnumMember(Value = "Bugotu")]
            Bugotu = 15,
            
            /// <summary>
            /// Enum Bulgarian for value: Bulgarian
            /// </summary>
            [EnumMember(Value = "Bulgarian")]
            Bulgarian = 16,
            
            /// <summary>
            /// Enum Byelorussian for value: Byelorussian
            /// </summary>
            [EnumMember(Value = "Byelorussian")]
            Byelorussian = 17,
            
            /// <summary>
            /// Enum Catalan for value: Catalan
            /// </summary>
            [EnumMember(Value = "Catalan")]
            Catalan = 18,
            
            /// <summary>
            /// Enum Chamorro for value: Chamorro
            /// </summary>
            [EnumMember(Value = "Chamorro")]
            Chamorro = 19,
            
            /// <summary>
            /// Enum Chechen for value: Chechen
            /// </summary>
            [EnumMember(Value = "Chechen")]
            Chechen = 20,
            
            /// <summary>
            /// Enum ChineseSimplified for value: Chinese_Simplified
            /// </summary>
            [EnumMember(Value = "Chinese_Simplified")]
            ChineseSimplified = 21,
            
            /// <summary>
            /// Enum ChineseTraditional for value: Chinese_Traditional
            /// </summary>
            [EnumMember(Value = "Chinese_Traditional")]
            ChineseTraditional = 22,
            
            /// <summary>
            /// Enum Chuana for value: Chuana
            /// </summary>
            [EnumMember(Value = "Chuana")]
            Chuana = 23,
            
            /// <summary>
            /// Enum Corsican for value: Corsican
            /// </summary>
            [EnumMember(Value = "Corsican")]
            Corsican = 24,
            
            /// <summary>
            /// Enum Croatian for value: Croatian
            /// </summary>
            [EnumMember(Value = "Croatian")]
            Croatian = 25,
            
            /// <summary>
            /// Enum Crow for value: Crow
            /// </summary>
            [EnumMember(Value = "Crow")]
            Crow = 26,
            
            /// <summary>
            /// Enum Czech for value: Czech
            /// </summary>
            [EnumMember(Value = "Czech")]
            Czech = 27,
            
            /// <summary>
            /// Enum Danish for value: Danish
            /// </summary>
            [EnumMember(Value = "Danish")]
            Danish = 28,
            
            /// <summary>
            /// Enum Dutch for value: Dutch
            /// </summary>
            [EnumMember(Value = "Dutch")]
            Dutch = 29,
            
            /// <summary>
            /// Enum Eskimo for value: Eskimo
            /// </summary>
            [EnumMember(Value = "Eskimo")]
            Eskimo = 30,
            
            /// <summary>
            /// Enum Esperanto for value: Esperanto
            /// </summary>
            [EnumMember(Value = "Esperanto")]
            Esperanto = 31,
            
            /// <summary>
            /// Enum Estonian for value: Estonian
            /// </summary>
            [EnumMember(Value = "Estonian")]
            Estonian = 32,
            
            /// <summary>
            /// Enum Faroese for value: Faroese
            /// </summary>
            [EnumMember(Value = "Faroese")]
            Faroese = 33,
            
            /// <summary>
            /// Enum Fijian for value: Fijian
            /// </summary>
            [EnumMember(Value = "Fijian")]
            Fijian = 34,
            
            /// <summary>
            /// Enum Finnish for value: Finnish
            /// </summary>
            [EnumMember(Value = "Finnish")]
            Finnish = 35,
            
            /// <summary>
            /// Enum Frisian for value: Frisian
            /// </summary>
            [EnumMember(Value = "Frisian")]
            Frisian = 36,
            
            /// <summary>
            /// Enum Friulian for value: Friulian
            /// </summary>
            [EnumMember(Value = "Friulian")]
            Friulian = 37,
            
            /// <summary>
            /// Enum GaelicIrish for value: Gaelic_Irish
            /// </summary>
            [EnumMember(Value = "Gaelic_Irish")]
            GaelicIrish = 38,
            
            /// <summary>
            /// Enum GaelicScottish for value: Gaelic_Scottish
            /// </summary>
            [EnumMember(Value = "Gaelic_Scottish")]
            GaelicScottish = 39,
            
            /// <summary>
            /// Enum Galician for value: Galician
            /// </summary>
            [EnumMember(Value = "Galician")]
            Galician = 40,
            
            /// <summary>
            /// Enum Ganda for value: Ganda
            /// </summary>
            [EnumMember(Value = "Ganda")]
            Ganda = 41,
            
            /// <summary>
            /// Enum Guarani for value: Guarani
            /// </summary>
            [EnumMember(Value = "Guarani")]
            Guarani = 42,
            
            /// <summary>
            /// Enum Greek for value: Greek
            /// </summary>
            [EnumMember(Value = "Greek")]
            Greek = 43,
            
            /// <summary>
            /// Enum Hani for value: Hani
            /// </summary>
            [EnumMember(Value = "Hani")]
            Hani = 44,
            
            /// <summary>
            /// Enum Hawaiian for value: Hawaiian
            /// </summary>
            [EnumMember(Value = "Hawaiian")]
            Hawaiian = 45,
            
            /// <summary>
            /// Enum Hebrew for value: Hebrew
            /// </summary>
            [EnumMember(Value = "Hebrew")]
            Hebrew = 46,
            
            /// <summary>
            /// Enum Hungarian for value: Hungarian
            /// </summary>
            [EnumMember(Value = "Hungarian")]
            Hungarian = 47,
            
            /// <summary>
            /// Enum Icelandic for value: Icelandic
            /// </summary>
            [EnumMember(Value = "Icelandic")]
            Icelandic = 48,
            
            /// <summary>
            /// Enum Ido for value: Ido
            /// </summary>
            [EnumMember(Value = "Ido")]
            Ido = 49,
            
            /// <summary>
            /// Enum Indonesian for value: Indonesian
            /// </summary>
            [EnumMember(Value = "Indonesian")]
            Indonesian = 50,
            
            /// <summary>
            /// Enum Interlingua for value: Interlingua
            /// </summary>
            [EnumMember(Value = "Interlingua")]
            Interlingua = 51,
            
            /// <summary>
            /// Enum Japanese for value: Japanese
            /// </summary>
            [EnumMember(Value = "Japanese")]
            Japanese = 52,
            
            /// <summary>
            /// Enum Kabardian for value: Kabardian
            /// </summary>
            [EnumMember(Value = "Kabardian")]
            Kabardian = 53,
            
            /// <summary>
            /// Enum Kashubian for value: Kashubian
            /// </summary>
            [EnumMember(Value = "Kashubian")]
            Kashubian = 54,
            
            /// <summary>
            /// Enum Kawa for value: Kawa
            /// </summary>
            [EnumMember(Value = "Kawa")]
            Kawa = 55,
            
            /// <summary>
            /// Enum Kikuyu for value: Kikuyu
            /// </summary>
            [EnumMember(Value = "Kikuyu")]
            Kikuyu = 56,
            
            /// <summary>
            /// Enum Kongo for value: Kongo
            /// </summary>
            [EnumMember(Value = "Kongo")]
            Kongo = 57,
            
            /// <summary>
            /// Enum Korean for value: Korean
            /// </summary>
            [EnumMember(Value = "Korean")]
            Korean = 58,
            
            /// <summary>
            /// Enum Kpelle for value: Kpelle
            /// </summary>
            [EnumMember(Value = "Kpelle")]
            Kpelle = 59,
            
            /// <summary>
            /// Enum Kurdish for value: Kurdish
            /// </summary>
            [EnumMember(Value = "Kurdish")]
            Kurdish = 60,
            
            /// <summary>
            /// Enum Latin for value: Latin
            /// </summary>
            [EnumMember(Value = "Latin")]
            Latin = 61,
            
            /// <summary>
            /// Enum Latvian for value: Latvian
            /// </summary>
            [EnumMember(Value = "Latvian")]
            Latvian = 62,
            
            /// <summary>
            /// Enum Lithuanian for value: Lithuanian
            /// </summary>
            [EnumMember(Value = "Lithuanian")]
            Lithuanian = 63,
            
            /// <summary>
            /// Enum Luba for value: Luba
            /// </summary>
            [EnumMember(Value = "Luba")]
            Luba = 64,
            
            /// <summary>
            /// Enum Luxembourgian for value: Luxembourgian
            /// </summary>
            [EnumMember(Value = "Luxembourgian")]
            Luxembourgian = 65,
            
            /// <summary>
            /// Enum Macedonian for value: Macedonian
            /// </summary>
            [EnumMember(Value = "Macedonian")]
            Macedonian = 66,
            
            /// <summary>
            /// Enum Malagasy for value: Malagasy
            /// </summary>
            [EnumMember(Value = "Malagasy")]
            Malagasy = 67,
            
            /// <summary>
            /// Enum Malay for value: Malay
            /// </summary>
            [EnumMember(Value = "Malay")]
            Malay = 68,
            
            /// <summary>
            /// Enum Malinke for value: Malinke
            /// </summary>
            [EnumMember(Value = "Malinke")]
            Malinke = 69,
            
            /// <summary>
            /// Enum Maltese for value: Maltese
            /// </summary>
            [EnumMember(Value = "Maltese")]
            Maltese = 70,
            
            /// <summary>
            /// Enum Maori for value: Maori
            /// </summary>
            [EnumMember(Value = "Maori")]
            Maori = 71,
            
            /// <summary>
            /// Enum Mayan for value: Mayan
            /// </summary>
            [EnumMember(Value = "Mayan")]
            Mayan = 72,
            
            /// <summary>
            /// Enum Miao for value: Miao
            /// </summary>
            [EnumMember(Value = "Miao")]
            Miao = 73,
            
            /// <summary>
            /// Enum Minankabaw for value: Minankabaw
            /// </summary>
            [EnumMember(Value = "Minankabaw")]
            Minankabaw = 74,
            
            /// <summary>
            /// Enum Mohawk for value: Mohawk
            /// </summary>
            [EnumMember(Value = "Mohawk")]
            Mohawk = 75,
            
            /// <summary>
            /// Enum Moldavian for value: Moldavian
            /// </summary>
            [EnumMember(Value = "Moldavian")]
            Moldavian = 76,
            
            /// <summary>
            /// Enum Nahuatl for value: Nahuatl
            /// </summary>
            [EnumMember(Value = "Nahuatl")]
            Nahuatl = 77,
            
            /// <summary>
            /// Enum Norwegian for value: Norwegian
            /// </summary>
            [EnumMember(Value = "Norwegian")]
            Norwegian = 78,
            
            /// <summary>
            /// Enum Nyanja for value: Nyanja
            /// </summary>
            [EnumMember(Value = "Nyanja")]
            Nyanja = 79,
            
            /// <summary>
            /// Enum Occidental for value: Occidental
            /// </summary>
            [EnumMember(Value = "Occidental")]
            Occidental = 80,
            
            /// <summary>
            /// Enum Ojibway for value: Ojibway
            /// </summary>
            [EnumMember(Value = "Ojibway")]
            Ojibway = 81,
            
            /// <summary>
            /// Enum Papiamento for value: Papiamento
            /// </summary>
            [EnumMember(Value = "Papiamento")]
            Papiamento = 82,
            
            /// <summary>
            /// Enum Pidgin for value: Pidgin
            /// </summary>
            [EnumMember(Value = "Pidgin")]
            Pidgin = 83,
            
            /// <summary>
            /// Enum Polish for value: Polish
            /// </summary>
            [EnumMember(Value = "Polish")]
            Polish = 84,
            
            /// <summary>
            /// Enum Provencal for value: Provencal
            /// </summary>
            [EnumMember(Value = "Provencal")]
            Provencal = 85,
            
            /// <summary>
            /// Enum Quechua for value: Quechua
            /// </summary>
            [EnumMember(Value = "Quechua")]
            Quechua = 86,
            
            /// <summary>
            /// Enum Rhaetic for value: Rhaetic
            /// </summary>
            [EnumMember(Value = "Rhaetic")]
            Rhaetic = 87,
            
            /// <summary>
            /// Enum Romanian for value: Romanian
            /// </summary>
            [EnumMember(Value = "Romanian")]
            Romanian = 88,
            
            /// <summary>
            /// Enum Romany for value: Romany
            /// </summary>
            [EnumMember(Value = "Romany")]
            Romany = 89,
            
            /// <summary>
            /// Enum Ruanda for value: Ruanda
            /// </summary>
            [EnumMember(Value = "Ruanda")]
            Ruanda = 90,
            
            /// <summary>
            /// Enum Rundi for value: Rundi
            /// </summary>
            [EnumMember(Value = "Rundi")]
            Rundi = 91,
            
            /// <summary>
            /// Enum Russian for value: Russian
            /// </summary>
            [EnumMember(Value = "Russian")]
            Russian = 92,
            
            /// <summary>
            /// Enum Sami for value: Sami
            /// </summary>
            [EnumMember(Value = "Sami")]
            Sami = 93,
            
            /// <summary>
            /// Enum SamiLule for value: Sami_Lule
            /// </summary>
            [EnumMember(Value = "Sami_Lule")]
            SamiLule = 94,
            
            /// <summary>
            /// Enum SamiNorthern for value: Sami_Northern
            /// </summary>
            [EnumMember(Value = "Sami_Northern")]
            SamiNorthern = 95,
            
            /// <summary>
            /// Enum SamiSouthern for value: Sami_Southern
            /// </summary>
            [EnumMember(Value = "Sami_Southern")]
            SamiSouthern = 96,
            
            /// <summary>
            /// Enum Samoan for value: Samoan
            /// </summary>
            [EnumMember(Value = "Samoan")]
            Samoan = 97,
            
            /// <summary>
            /// Enum Sardinian for value: Sardinian
            /// </summary>
            [EnumMember(Value = "Sardinian")]
            Sardinian = 98,
            
            /// <summary>
            /// Enum SerbianCyrillic for value: Serbian_Cyrillic
            /// </summary>
            [EnumMember(Value = "Serbian_Cyrillic")]
            SerbianCyrillic = 99,
            
            /// <summary>
            /// Enum SerbianLatin for value: Serbian_Latin
            /// </summary>
            [EnumMember(Value = "Serbian_Latin")]
            SerbianLatin = 100,
            
            /// <summary>
            /// Enum Shona for value: Shona
            /// </summary>
            [EnumMember(Value = "Shona")]
            Shona = 101,
            
            /// <summary>
            /// Enum Sioux for value: Sioux
            /// </summary>
            [EnumMember(Value = "Sioux")]
            Sioux = 102,
            
            /// <summary>
            /// Enum Slovak for value: Slovak
            /// </summary>
            [EnumMember(Value = "Slovak")]
            Slovak = 103,
            
            /// <summary>
            /// Enum Slovenian for value: Slovenian
            /// </summary>
            [EnumMember(Value = "Slovenian")]
            Slovenian = 104,
            
            /// <summary>
            /// Enum Somali for value: Somali
            /// </summary>
            [EnumMember(Value = "Somali")]
            Somali = 105,
            
            /// <summary>
            /// Enum Sotho for value: Sotho
            /// </summary>
            [EnumMember(Value = "Sotho")]
            Sotho = 106,
            
            /// <summary>
            /// Enum Sundanese for value: Sundanese
            /// </summary>
            [EnumMember(Value = "Sundanese")]
            Sundanese = 107,
            
            /// <summary>
            /// Enum Swahili for value: Swahili
            /// </summary>
            [EnumMember(Value = "Swahili")]
            Swahili = 108,
            
            /// <summary>
            /// Enum Swazi for value: Swazi
            /// </summary>
            [EnumMember(Value = "Swazi")]
            Swazi = 109,
            
            /// <summary>
            /// Enum Swedish for value: Swedish
            /// </summary>
            [EnumMember(Value = "Swedish")]
            Swedish = 110,
            
            /// <summary>
            /// Enum Tagalog for value: Tagalog
            /// </summary>
            [EnumMember(Value = "Tagalog")]
            Tagalog = 111,
            
            /// <summary>
            /// Enum Tahitian for value: Tahitian
            /// </summary>
            [EnumMember(Value = "Tahitian")]
            Tahitian = 112,
            
            /// <summary>
            /// Enum Thai for value: Thai
            /// </summary>
            [EnumMember(Value = "Thai")]
            Thai = 113,
            
            /// <summary>
            /// Enum Tinpo for value: Tinpo
            /// </summary>
            [EnumMember(Value = "Tinpo")]
            Tinpo = 114,
            
            /// <summary>
            /// Enum Tongan for value: Tongan
            /// </summary>
            [EnumMember(Value = "Tongan")]
            Tongan = 115,
            
            /// <summary>
            /// Enum Tun for value: Tun
            /// </summary>
            [EnumMember(Value = "Tun")]
            Tun = 116,
            
            /// <summary>
            /// Enum Turkish for value: Turkish
            /// </summary>
            [EnumMember(Value = "Turkish")]
            Turkish = 117,
            
            /// <summary>
            /// Enum Ukrainian for value: Ukrainian
            /// </summary>
            [EnumMember(Value = "Ukrainian")]
            Ukrainian = 118,
            
            /// <summary>
            /// Enum Vietnamese for value: Vietnamese
            /// </summary>
            [EnumMember(Value = "Vietnamese")]
            Vietnamese = 119,
            
            /// <summary>
            /// Enum Visayan for value: Visayan
            /// </summary>
            [EnumMember(Value = "Visayan")]
            Visayan = 120,
            
            /// <summary>
            /// Enum Welsh for value: Welsh
            /// </summary>
            [EnumMember(Value = "Welsh")]
            Welsh = 121,
            
            /// <summary>
            /// Enum Wend for value: Wend
            /// </summary>
            [EnumMember(Value = "Wend")]
            Wend = 122,
            
            /// <summary>
            /// Enum Wolof for value: Wolof
            /// </summary>
            [EnumMember(Value = "Wolof")]
            Wolof = 123,
            
            /// <summary>
            /// Enum Xhosa for value: Xhosa
            /// </summary>
            [EnumMember(Value = "Xhosa")]
            Xhosa = 124,
            
            /// <summary>
            /// Enum Zapotec for value: Zapotec
            /// </summary>
            [EnumMember(Value = "Zapotec")]
            Zapotec = 125,
            
            /// <summary>
            /// Enum Zulu for value: Zulu
            /// </summary>
            [EnumMember(Value = "Zulu")]
            Zulu = 126,
            
            /// <summary>
            /// Enum All for value: All
            /// </summary>
            [EnumMember(Value = "All")]
            All = 127,
            
            /// <summary>
            /// Enum AllLatin for value: All_Latin
            /// </summary>
            [EnumMember(Value = "All_Latin")]
            AllLatin = 128,
            
            /// <summary>
            /// Enum AllAsian for value: All_Asian
            /// </summary>
            [EnumMember(Value = "All_Asian")]
            AllAsian = 129,
            
            /// <summary>
            /// Enum Auto for value: Auto
            /// </summary>
            [EnumMember(Value = "Auto")]
            Auto = 130        }

        /// <summary>
        /// Gets or Sets RecognitionLanguages
        /// </summary>
        [DataMember(Name="recognitionLanguages", EmitDefaultValue=false)]
        public List<RecognitionLanguagesEnum> RecognitionLanguages { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="Parameters" /> class.
        /// </summary>
        /// <param name="recognitionTradeoff">recognitionTradeoff (default to RecognitionTradeoffEnum.Balanced).</param>
        /// <param name="layoutTradeoff">layoutTradeoff (default to LayoutTradeoffEnum.Accuracy).</param>
        /// <param name="recognitionLanguages">recognitionLanguages.</param>
        /// <param name="logicalFormRecognition">Enable LFR (default to false).</param>
        /// <param name="settings">Settings..</param>
        public Parameters(RecognitionTradeoffEnum? recognitionTradeoff = RecognitionTradeoffEnum.Balanced, LayoutTradeoffEnum? layoutTradeoff = LayoutTradeoffEnum.Accuracy, List<RecognitionLanguagesEnum> recognitionLanguages = default(List<RecognitionLanguagesEnum>), bool? logicalFormRecognition = false, List<Setting> settings = default(List<Setting>))
        {
            // use default value if no "recognitionTradeoff" provided
            if (recognitionTradeoff == null)
            {
                // After construction the two tradeoffs and LogicalFormRecognition are never null,
                // even when a caller passes null explicitly. Passing null therefore selects the
                // same value as leaving the argument out. The properties keep public setters, so
                // later code can still set them to null.
                this.RecognitionTradeoff = RecognitionTradeoffEnum.Balanced;
            }
            else
            {
                // No enum member is 0, because numbering starts at 1. StringEnumConverter writes
                // the EnumMember text, so Balanced goes out as "balanced" rather than as a number.
                this.RecognitionTradeoff = recognitionTradeoff;
            }
            // use default value if no "layoutTradeoff" provided
            if (layoutTradeoff == null)
            {
                // The layout default is Accuracy while the recognition default is Balanced. The
                // two tradeoffs are set independently of each other.
                this.LayoutTradeoff = LayoutTradeoffEnum.Accuracy;
            }
            else
            {
                this.LayoutTradeoff = layoutTradeoff;
            }
            // The caller's list reference is stored as it is, so later changes to that list show
            // up in this object. A null argument stays null, and EmitDefaultValue=false leaves
            // "recognitionLanguages" out of the JSON. An empty list is still written as [].
            this.RecognitionLanguages = recognitionLanguages;
            // use default value if no "logicalFormRecognition" provided
            if (logicalFormRecognition == null)
            {
                // false is not the default of bool?, so with EmitDefaultValue=false the JSON still
                // carries "logicalFormRecognition": false. Only null is dropped.
                this.LogicalFormRecognition = false;
            }
            else
            {
                this.LogicalFormRecognition = logicalFormRecognition;
            }
            // Stored by reference like RecognitionLanguages. Null leaves "settings" out of the
            // JSON, while an empty list is written as [].
            this.Settings = settings;
        }
        
        /// <summary>
        /// Enable LFR
        /// </summary>
        /// <value>Enable LFR</value>
        [DataMember(Name="logicalFormRecognition", EmitDefaultValue=false)]
        public bool? LogicalFormRecognition { get; set; }
        /// <summary>
        /// Settings.
        /// </summary>
        /// <value>Settings.</value>
        [DataMember(Name="settings", EmitDefaultValue=false)]
        public List<Setting> Settings { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            // Each line ends with "\n" whatever the platform newline is.
            sb.Append("class Parameters {\n");
            // Enums print as member names such as Balanced, not as the JSON text "balanced". A
            // null property appends nothing, leaving the text after the colon empty.
            sb.Append("  RecognitionTradeoff: ").Append(RecognitionTradeoff).Append("\n");
            sb.Append("  LayoutTradeoff: ").Append(LayoutTradeoff).Append("\n");
            sb.Append("  RecognitionLanguages: ").Append(RecognitionLanguages).Append("\n");
            sb.Append("  LogicalFormRecognition: ").Append(LogicalFormRecognition).Append("\n");
            sb.Append("  Settings: ").Append(Settings).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Uses Newtonsoft's default settings plus indentation. The DataMember names give the
            // keys and StringEnumConverter gives the enum text, e.g. { "recognitionTradeoff":
            // "balanced", "layoutTradeoff": "accuracy", "logicalFormRecognition": false }. Members
            // that are null are omitted.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // An argument of any other type becomes null through the as cast and so compares
            // unequal. An instance of a derived type is compared on these five properties alone.
            return this.Equals(input as Parameters);
        }

        /// <summary>
        /// Returns true if Parameters instances are equal
        /// </summary>
        /// <param name="input">Instance of Parameters to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(Parameters input)
        {
            // A null argument is never equal, so x.Equals(null) returns false instead of throwing.
            if (input == null)
                return false;

            // Each nullable pair counts as equal when both lack a value or both hold the same
            // value. The lifted == already covers both cases, and Nullable<T>.Equals on an empty
            // nullable returns false instead of throwing, so the second test does not fail on
            // null. The lists are compared element by element in order. So [English, German] and
            // [German, English] are unequal, and a list with a repeated language differs from one
            // without the repeat. A null list equals only another null list, never an empty one.
            return 
                (
                    this.RecognitionTradeoff == input.RecognitionTradeoff ||
                    this.RecognitionTradeoff.Equals(input.RecognitionTradeoff)
                ) && 
                (
                    this.LayoutTradeoff == input.LayoutTradeoff ||
                    this.LayoutTradeoff.Equals(input.LayoutTradeoff)
                ) && 
                (
                    this.RecognitionLanguages == input.RecognitionLanguages ||
                    this.RecognitionLanguages != null &&
                    input.RecognitionLanguages != null &&
                    this.RecognitionLanguages.SequenceEqual(input.RecognitionLanguages)
                ) && 
                (
                    this.LogicalFormRecognition == input.LogicalFormRecognition ||
                    this.LogicalFormRecognition.Equals(input.LogicalFormRecognition)
                ) && 
                (
                    this.Settings == input.Settings ||
                    this.Settings != null &&
                    input.Settings != null &&
                    this.Settings.SequenceEqual(input.Settings)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Large field hashes make hashCode * 59 exceed the int range. unchecked makes that
            // wrap around instead of throwing, even when the project compiles with overflow
            // checking on.
            unchecked // Overflow is fine, just wrap
            {
                // 41 seeds the hash, and each non-null field multiplies the running value by 59
                // before adding its own hash. With every field null the result stays 41. With only
                // RecognitionTradeoff set to a value whose hash is h, the result is 41 * 59 + h =
                // 2419 + h.
                int hashCode = 41;
                // A null field is skipped rather than mixed in as 0. So the multiply-and-add step
                // runs only for fields that hold a value.
                if (this.RecognitionTradeoff != null)
                   hashCode = hashCode * 59 + this.RecognitionTradeoff.GetHashCode();
                if (this.LayoutTradeoff != null)
                   hashCode = hashCode * 59 + this.LayoutTradeoff.GetHashCode();
                if (this.RecognitionLanguages != null)
                    hashCode = hashCode * 59 + this.RecognitionLanguages.GetHashCode();
                if (this.LogicalFormRecognition != null)
                   hashCode = hashCode * 59 + this.LogicalFormRecognition.GetHashCode();
                if (this.Settings != null)
                    hashCode = hashCode * 59 + this.Settings.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // No property rules are checked here, so every instance passes, including ones with
            // null or empty lists. As an explicit interface implementation, this runs only when
            // called through IValidatableObject, for example by
            // System.ComponentModel.DataAnnotations.Validator.
            yield break;
        }
    }
}
