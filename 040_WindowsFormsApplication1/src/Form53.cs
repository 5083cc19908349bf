/*
 * Lets the user pick a country and its monetary unit from a fixed list of 182 entries, and hands
 * the choice back as an EPcurrencytype. The caller passes the current value to SetData. SetData
 * fills two parallel tables, loads their country labels into the dropdown and selects the row
 * whose label and code both match the input. Every selection change, whether made by the user or
 * by code, writes that row's label and code into the form's own currency object, which GetData
 * returns. OK sets the public OKtoggle flag to true and Cancel sets it to false; both then close
 * the form, so the caller should check OKtoggle before trusting GetData.
 */
using System;
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    public partial class Form53 : Form
    {
        /// <summary>
        /// Currency codes, one per row; row i pairs with countrymatrix[i] and with dropdown item i.
        /// Many rows share a code (USD, EUR, AUD and others appear repeatedly), so a code alone
        /// does not identify a row. The size 182 is also written into the loops in CopyDataIn and
        /// setupcombo1, so resizing the table means changing all three places.
        /// </summary>
        private string[] matrix = new string[182];
        /// <summary>
        /// Display labels shown in the dropdown and stored as the currency's country. They are
        /// distinct even where a country has two rows, such as the two EL SALVADOR entries, because
        /// the bracketed currency name differs.
        /// </summary>
        private string[] countrymatrix = new string[182];
        /// <summary>
        /// The form's working value: written field by field in SetData and then rewritten on every
        /// selection change.
        /// </summary>
        private EPcurrencytype thecurrency = new EPcurrencytype();

        public Form53()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before the form is shown, because the tables and the dropdown stay empty until
        /// then. The order matters: the incoming fields are copied first because CopyDataIn matches
        /// against them. The tables must be filled before the combo, because the combo items come
        /// from countrymatrix. The combo must be filled before CopyDataIn, because selecting an
        /// index needs the items to exist.
        /// </summary>
        public void SetData(EPcurrencytype indata)
        {
            // Reset so that closing the form by any route other than OK, such as Cancel or the
            // title-bar close button, reads as not accepted.
            OKtoggle = false;
            // Copied field by field into the form's own object, so selections made in this form
            // change thecurrency rather than indata.
            thecurrency.country = indata.country;
            thecurrency.monetaryunit = indata.monetaryunit;
            setupmatrix();
            setupcombo1();
            CopyDataIn();
        }
        /// <summary>
        /// Returns the form's own object as last updated by the selection handler. It already
        /// reflects the user's picks even if they later press Cancel, so callers should read
        /// OKtoggle first.
        /// </summary>
        public EPcurrencytype GetData()
        {
            return thecurrency;
        }
        /// <summary>
        /// Scans all 182 rows, comparing both the label and the code with exact, case-sensitive
        /// string equality. Setting SelectedIndex raises comboBox1_SelectedIndexChanged, which
        /// rewrites thecurrency from that row. On a match those values equal the current ones, so
        /// later comparisons in the scan are unaffected. If more than one row matched, the last one
        /// would stay selected.
        /// </summary>
        private void CopyDataIn()
        {
            for (int i = 0; i < 182; i++)
            {
                // Example: "EL SALVADOR (US Dollar)" with "USD" matches row 48 only. "EL SALVADOR
                // (El Salvador Colon)" with "USD" matches nothing, because row 47 pairs that label
                // with "SVC".
                if (thecurrency.country == countrymatrix[i] && thecurrency.monetaryunit == matrix[i])
                {
                    comboBox1.SelectedIndex = i;
                }
            }
            // A freshly filled list has no selection, so no match leaves SelectedIndex at -1. The
            // fallback to row 0 fires the change handler, so unmatched input ends up in
            // thecurrency as "UNITED STATES (US Dollar)" / "USD". For example, "JAPAN" with "JPY"
            // does not match, because the label lacks the bracketed "(Yen)".
            if (comboBox1.SelectedIndex < 0)
            {
                comboBox1.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Fills both tables row by row, and the two must stay aligned by index. Selection,
        /// matching and the returned values all read the same index from both arrays, so adding or
        /// removing a row in only one table would shift every later pairing.
        /// </summary>
        private void setupmatrix()
        {
            // Row 0 is also the fallback selection in CopyDataIn when the incoming value matches
            // no row.
            matrix[0] = "USD";
            matrix[1] = "AFN";
            matrix[2] = "EUR";
            matrix[3] = "ALL";
            matrix[4] = "USD";
            matrix[5] = "EUR";
            matrix[6] = "XCD";
            matrix[7] = "XCD";
            matrix[8] = "ARS";
            matrix[9] = "AWG";
            matrix[10] = "AUD";
            matrix[11] = "EUR";
            matrix[12] = "AZN";
            matrix[13] = "BSD";
            matrix[14] = "BBD";
            matrix[15] = "BYR";
            matrix[16] = "EUR";
            matrix[17] = "BZD";
            matrix[18] = "BMD";
            matrix[19] = "INR";
            matrix[20] = "BOB";
            matrix[21] = "BAM";
            matrix[22] = "BWP";
            matrix[23] = "NOK";
            matrix[24] = "BRL";
            matrix[25] = "USD";
            matrix[26] = "BND";
            matrix[27] = "BGN";
            matrix[28] = "KHR";
            matrix[29] = "CAD";
            matrix[30] = "KYD";
            matrix[31] = "CLP";
            matrix[32] = "CNY";
            matrix[33] = "AUD";
            matrix[34] = "AUD";
            matrix[35] = "COP";
            matrix[36] = "NZD";
            matrix[37] = "CRC";
            matrix[38] = "HRK";
            matrix[39] = "CUP";
            matrix[40] = "EUR";
            matrix[41] = "CZK";
            matrix[42] = "DKK";
            matrix[43] = "XCD";
            matrix[44] = "DOP";
            matrix[45] = "USD";
            matrix[46] = "EGP";
            matrix[47] = "SVC";
            matrix[48] = "USD";
            matrix[49] = "EEK";
            matrix[50] = "DKK";
            matrix[51] = "FJD";
            matrix[52] = "EUR";
            matrix[53] = "EUR";
            matrix[54] = "EUR";
            matrix[55] = "EUR";
            matrix[56] = "EUR";
            matrix[57] = "GHC";
            matrix[58] = "GIP";
            matrix[59] = "EUR";
            matrix[60] = "DKK";
            matrix[61] = "XCD";
            matrix[62] = "EUR";
            matrix[63] = "USD";
            matrix[64] = "GTQ";
            matrix[65] = "GBP";
            matrix[66] = "GYD";
            matrix[67] = "USD";
            matrix[68] = "AUD";
            matrix[69] = "EUR";
            matrix[70] = "HNL";
            matrix[71] = "HKD";
            matrix[72] = "HUF";
            matrix[73] = "ISK";
            matrix[74] = "INR";
            matrix[75] = "IDR";
            matrix[76] = "IRR";
            matrix[77] = "EUR";
            matrix[78] = "ILS";
            matrix[79] = "EUR";
            matrix[80] = "JMD";
            matrix[81] = "JPY";
            matrix[82] = "GBP";
            matrix[83] = "KZT";
            matrix[84] = "AUD";
            matrix[85] = "KPW";
            matrix[86] = "KRW";
            matrix[87] = "KGS";
            matrix[88] = "LAK";
            matrix[89] = "LVL";
            matrix[90] = "LBP";
            matrix[91] = "ZAR";
            matrix[92] = "LRD";
            matrix[93] = "CHF";
            matrix[94] = "LTL";
            matrix[95] = "EUR";
            matrix[96] = "MKD";
            matrix[97] = "MYR";
            matrix[98] = "EUR";
            matrix[99] = "USD";
            matrix[100] = "EUR";
            matrix[101] = "MUR";
            matrix[102] = "EUR";
            matrix[103] = "MXN";
            matrix[104] = "USD";
            matrix[105] = "EUR";
            matrix[106] = "MNT";
            matrix[107] = "EUR";
            matrix[108] = "XCD";
            matrix[109] = "MZN";
            matrix[110] = "NAD";
            matrix[111] = "ZAR";
            matrix[112] = "AUD";
            matrix[113] = "NPR";
            matrix[114] = "EUR";
            matrix[115] = "ANG";
            matrix[116] = "NZD";
            matrix[117] = "NIO";
            matrix[118] = "NGN";
            matrix[119] = "NZD";
            matrix[120] = "AUD";
            matrix[121] = "USD";
            matrix[122] = "NOK";
            matrix[123] = "OMR";
            matrix[124] = "PKR";
            matrix[125] = "USD";
            matrix[126] = "PAB";
            matrix[127] = "USD";
            matrix[128] = "PYG";
            matrix[129] = "PEN";
            matrix[130] = "PHP";
            matrix[131] = "NZD";
            matrix[132] = "PLN";
            matrix[133] = "EUR";
            matrix[134] = "USD";
            matrix[135] = "QAR";
            matrix[136] = "EUR";
            matrix[137] = "RON";
            matrix[138] = "RUB";
            matrix[139] = "SHP";
            matrix[140] = "XCD";
            matrix[141] = "XCD";
            matrix[142] = "EUR";
            matrix[143] = "EUR";
            matrix[144] = "XCD";
            matrix[145] = "EUR";
            matrix[146] = "EUR";
            matrix[147] = "SAR";
            matrix[148] = "RSD";
            matrix[149] = "SCR";
            matrix[150] = "SGD";
            matrix[151] = "EUR";
            matrix[152] = "EUR";
            matrix[153] = "SBD";
            matrix[154] = "SOS";
            matrix[155] = "ZAR";
            matrix[156] = "EUR";
            matrix[157] = "LKR";
            matrix[158] = "SRD";
            matrix[159] = "NOK";
            matrix[160] = "SEK";
            matrix[161] = "CHF";
            matrix[162] = "SYP";
            matrix[163] = "TWD";
            matrix[164] = "THB";
            matrix[165] = "USD";
            matrix[166] = "NZD";
            matrix[167] = "TTD";
            matrix[168] = "TRY";
            matrix[169] = "USD";
            matrix[170] = "AUD";
            matrix[171] = "UAH";
            matrix[172] = "GBP";
            matrix[173] = "USD";
            matrix[174] = "UYU";
            matrix[175] = "UZS";
            matrix[176] = "VEF";
            matrix[177] = "VND";
            matrix[178] = "USD";
            matrix[179] = "USD";
            matrix[180] = "YER";
            matrix[181] = "ZWD";

            // Labels follow the pattern "COUNTRY (currency name)". The whole label, not just the
            // country part, is what gets stored in thecurrency.country and compared in CopyDataIn.
            countrymatrix[0] = "UNITED STATES (US Dollar)";
            countrymatrix[1] = "AFGHANISTAN (Afghani)";
            countrymatrix[2] = "ÅLAND ISLANDS (Euro)";
            countrymatrix[3] = "ALBANIA (Lek)";
            countrymatrix[4] = "AMERICAN SAMOA (US Dollar)";
            countrymatrix[5] = "ANDORRA (Euro)";
            countrymatrix[6] = "ANGUILLA (East Caribbean Dollar)";
            countrymatrix[7] = "ANTIGUA AND BARBUDA (East Caribbean Dollar)";
            countrymatrix[8] = "ARGENTINA (Argentine Peso)";
            countrymatrix[9] = "ARUBA (Aruban Guilder)";
            countrymatrix[10] = "AUSTRALIA (Australian Dollar)";
            countrymatrix[11] = "AUSTRIA (Euro)";
            countrymatrix[12] = "AZERBAIJAN (Azerbaijanian Manat)";
            countrymatrix[13] = "BAHAMAS (Bahamian Dollar)";
            countrymatrix[14] = "BARBADOS (Barbados Dollar)";
            countrymatrix[15] = "BELARUS (Belarussian Ruble)";
            countrymatrix[16] = "BELGIUM (Euro)";
            countrymatrix[17] = "BELIZE (Belize Dollar)";
            countrymatrix[18] = "BERMUDA (Bermudian Dollar)";
            countrymatrix[19] = "BHUTAN (Indian Rupee)";
            countrymatrix[20] = "BOLIVIA (Boliviano)";
            countrymatrix[21] = "BOSNIA AND HERZEGOVINA (Convertible Marks)";
            countrymatrix[22] = "BOTSWANA (Pula)";
            countrymatrix[23] = "BOUVET ISLAND (Norwegian Krone)";
            countrymatrix[24] = "BRAZIL (Brazilian Real)";
            countrymatrix[25] = "BRITISH INDIAN OCEAN TERRITORY (US Dollar)";
            countrymatrix[26] = "BRUNEI DARUSSALAM (Brunei Dollar)";
            countrymatrix[27] = "BULGARIA (Bulgarian Lev)";
            countrymatrix[28] = "CAMBODIA (Riel)";
            countrymatrix[29] = "CANADA (Canadian Dollar)";
            countrymatrix[30] = "CAYMAN ISLANDS (Cayman Islands Dollar)";
            countrymatrix[31] = "CHILE (Chilean Peso)";
            countrymatrix[32] = "CHINA (Yuan Renminbi)";
            countrymatrix[33] = "CHRISTMAS ISLAND (Australian Dollar)";
            countrymatrix[34] = "COCOS (KEELING) ISLANDS (Australian Dollar)";
            countrymatrix[35] = "COLOMBIA (Colombian Peso)";
            countrymatrix[36] = "COOK ISLANDS (New Zealand Dollar)";
            countrymatrix[37] = "COSTA RICA (Costa Rican Colon)";
            countrymatrix[38] = "CROATIA (Croatian Kuna)";
            countrymatrix[39] = "CUBA (Cuban Peso)";
            countrymatrix[40] = "CYPRUS (Euro)";
            countrymatrix[41] = "CZECH REPUBLIC (Czech Koruna)";
            countrymatrix[42] = "DENMARK (Danish Krone)";
            countrymatrix[43] = "DOMINICA (East Caribbean Dollar)";
            countrymatrix[44] = "DOMINICAN REPUBLIC (Dominican Peso)";
            countrymatrix[45] = "ECUADOR (US Dollar)";
            countrymatrix[46] = "EGYPT (Egyptian Pound)";
            countrymatrix[47] = "EL SALVADOR (El Salvador Colon)";
            countrymatrix[48] = "EL SALVADOR (US Dollar)";
            countrymatrix[49] = "ESTONIA (Kroon)";
            countrymatrix[50] = "FAROE ISLANDS (Danish Krone)";
            countrymatrix[51] = "FIJI (Fiji Dollar)";
            countrymatrix[52] = "FINLAND (Euro)";
            countrymatrix[53] = "FRANCE (Euro)";
            countrymatrix[54] = "FRENCH GUIANA (Euro)";
            countrymatrix[55] = "FRENCH SOUTHERN TERRITORIES (Euro)";
            countrymatrix[56] = "GERMANY (Euro)";
            countrymatrix[57] = "GHANA (Cedi)";
            countrymatrix[58] = "GIBRALTAR (Gibraltar Pound)";
            countrymatrix[59] = "GREECE (Euro)";
            countrymatrix[60] = "GREENLAND (Danish Krone)";
            countrymatrix[61] = "GRENADA (East Caribbean Dollar)";
            countrymatrix[62] = "GUADELOUPE (Euro)";
            countrymatrix[63] = "GUAM (US Dollar)";
            countrymatrix[64] = "GUATEMALA (Quetzal)";
            countrymatrix[65] = "GUERNSEY (Pound Sterling)";
            countrymatrix[66] = "GUYANA (Guyana Dollar)";
            countrymatrix[67] = "HAITI (US Dollar)";
            countrymatrix[68] = "HEARD ISLAND AND MCDONALD ISLANDS (Australian Dollar)";
            countrymatrix[69] = "HOLY SEE (VATICAN CITY STATE) (Euro)";
            countrymatrix[70] = "HONDURAS (Lempira)";
            countrymatrix[71] = "HONG KONG (Hong Kong Dollar)";
            countrymatrix[72] = "HUNGARY (Forint)";
            countrymatrix[73] = "ICELAND (Iceland Krona)";
            countrymatrix[74] = "INDIA (Indian Rupee)";
            countrymatrix[75] = "INDONESIA (Rupiah)";
            countrymatrix[76] = "IRAN, ISLAMIC REPUBLIC OF (Iranian Rial)";
            countrymatrix[77] = "IRELAND (Euro)";
            countrymatrix[78] = "ISRAEL (New Israeli Sheqel)";
            countrymatrix[79] = "ITALY (Euro)";
            countrymatrix[80] = "JAMAICA (Jamaican Dollar)";
            countrymatrix[81] = "JAPAN (Yen)";
            countrymatrix[82] = "JERSEY (Pound Sterling)";
            countrymatrix[83] = "KAZAKHSTAN (Tenge)";
            countrymatrix[84] = "KIRIBATI (Australian Dollar)";
            countrymatrix[85] = "KOREA, DEMOCRATIC PEOPLE'S REPUBLIC OF (North Korean Won)";
            countrymatrix[86] = "KOREA, REPUBLIC OF (Won)";
            countrymatrix[87] = "KYRGYZSTAN (Som)";
            countrymatrix[88] = "LAO PEOPLE'S DEMOCRATIC REPUBLIC (Kip)";
            countrymatrix[89] = "LATVIA (Latvian Lats)";
            countrymatrix[90] = "LEBANON (Lebanese Pound)";
            countrymatrix[91] = "LESOTHO (Rand)";
            countrymatrix[92] = "LIBERIA (Liberian Dollar)";
            countrymatrix[93] = "LIECHTENSTEIN (Swiss Franc)";
            countrymatrix[94] = "LITHUANIA (Lithuanian Litas)";
            countrymatrix[95] = "LUXEMBOURG (Euro)";
            countrymatrix[96] = "MACEDONIA, THE FORMER YUGOSLAV REPUBLIC OF (Denar)";
            countrymatrix[97] = "MALAYSIA (Malaysian Ringgit)";
            countrymatrix[98] = "MALTA (Euro)";
            countrymatrix[99] = "MARSHALL ISLANDS (US Dollar)";
            countrymatrix[100] = "MARTINIQUE (Euro)";
            countrymatrix[101] = "MAURITIUS (Mauritius Rupee)";
            countrymatrix[102] = "MAYOTTE (Euro)";
            countrymatrix[103] = "MEXICO (Mexican Peso)";
            countrymatrix[104] = "MICRONESIA, FEDERATED STATES OF (US Dollar)";
            countrymatrix[105] = "MONACO (Euro)";
            countrymatrix[106] = "MONGOLIA (Tugrik)";
            countrymatrix[107] = "MONTENEGRO (Euro)";
            countrymatrix[108] = "MONTSERRAT (East Caribbean Dollar)";
            countrymatrix[109] = "MOZAMBIQUE (Metical)";
            countrymatrix[110] = "NAMIBIA (Namibia Dollar)";
            countrymatrix[111] = "NAMIBIA (Rand)";
            countrymatrix[112] = "NAURU (Australian Dollar)";
            countrymatrix[113] = "NEPAL (Nepalese Rupee)";
            countrymatrix[114] = "NETHERLANDS (Euro)";
            countrymatrix[115] = "NETHERLANDS ANTILLES (Netherlands Antillian Guilder)";
            countrymatrix[116] = "NEW ZEALAND (New Zealand Dollar)";
            countrymatrix[117] = "NICARAGUA (Cordoba Oro)";
            countrymatrix[118] = "NIGERIA (Naira)";
            countrymatrix[119] = "NIUE (New Zealand Dollar)";
            countrymatrix[120] = "NORFOLK ISLAND (Australian Dollar)";
            countrymatrix[121] = "NORTHERN MARIANA ISLANDS (US Dollar)";
            countrymatrix[122] = "NORWAY (Norwegian Krone)";
            countrymatrix[123] = "OMAN (Rial Omani)";
            countrymatrix[124] = "PAKISTAN (Pakistan Rupee)";
            countrymatrix[125] = "PALAU (US Dollar)";
            countrymatrix[126] = "PANAMA (Balboa)";
            countrymatrix[127] = "PANAMA (US Dollar)";
            countrymatrix[128] = "PARAGUAY (Guarani)";
            countrymatrix[129] = "PERU (Nuevo Sol)";
            countrymatrix[130] = "PHILIPPINES (Philippine Peso)";
            countrymatrix[131] = "PITCAIRN (New Zealand Dollar)";
            countrymatrix[132] = "POLAND (Zloty)";
            countrymatrix[133] = "PORTUGAL (Euro)";
            countrymatrix[134] = "PUERTO RICO (US Dollar)";
            countrymatrix[135] = "QATAR (Qatari Rial)";
            countrymatrix[136] = "RÉUNION (Euro)";
            countrymatrix[137] = "ROMANIA (New Leu)";
            countrymatrix[138] = "RUSSIAN FEDERATION (Russian Ruble)";
            countrymatrix[139] = "SAINT HELENA (Saint Helena Pound)";
            countrymatrix[140] = "SAINT KITTS AND NEVIS (East Caribbean Dollar)";
            countrymatrix[141] = "SAINT LUCIA (East Caribbean Dollar)";
            countrymatrix[142] = "SAINT MARTIN (Euro)";
            countrymatrix[143] = "SAINT PIERRE AND MIQUELON (Euro)";
            countrymatrix[144] = "SAINT VINCENT AND THE GRENADINES (East Caribbean Dollar)";
            countrymatrix[145] = "SAINT-BARTHÉLEMY (Euro)";
            countrymatrix[146] = "SAN MARINO (Euro)";
            countrymatrix[147] = "SAUDI ARABIA (Saudi Riyal)";
            countrymatrix[148] = "SERBIA (Serbian Dinar)";
            countrymatrix[149] = "SEYCHELLES (Seychelles Rupee)";
            countrymatrix[150] = "SINGAPORE (Singapore Dollar)";
            countrymatrix[151] = "SLOVAKIA (Euro)";
            countrymatrix[152] = "SLOVENIA (Euro)";
            countrymatrix[153] = "SOLOMON ISLANDS (Solomon Islands Dollar)";
            countrymatrix[154] = "SOMALIA (Somali Shilling)";
            countrymatrix[155] = "SOUTH AFRICA (Rand)";
            countrymatrix[156] = "SPAIN (Euro)";
            countrymatrix[157] = "SRI LANKA (Sri Lanka Rupee)";
            countrymatrix[158] = "SURINAME (Surinam Dollar)";
            countrymatrix[159] = "SVALBARD AND JAN MAYEN (Norwegian Krone)";
            countrymatrix[160] = "SWEDEN (Swedish Krona)";
            countrymatrix[161] = "SWITZERLAND (Swiss Franc)";
            countrymatrix[162] = "SYRIAN ARAB REPUBLIC (Syrian Pound)";
            countrymatrix[163] = "TAIWAN, PROVINCE OF CHINA (New Taiwan Dollar)";
            countrymatrix[164] = "THAILAND (Baht)";
            countrymatrix[165] = "TIMOR-LESTE (US Dollar)";
            countrymatrix[166] = "TOKELAU (New Zealand Dollar)";
            countrymatrix[167] = "TRINIDAD AND TOBAGO (Trinidad and Tobago Dollar)";
            countrymatrix[168] = "TURKEY (Turkish Lira)";
            countrymatrix[169] = "TURKS AND CAICOS ISLANDS (US Dollar)";
            countrymatrix[170] = "TUVALU (Australian Dollar)";
            countrymatrix[171] = "UKRAINE (Hryvnia)";
            countrymatrix[172] = "UNITED KINGDOM (Pound Sterling)";
            countrymatrix[173] = "UNITED STATES MINOR OUTLYING ISLANDS (US Dollar)";
            countrymatrix[174] = "URUGUAY (Peso Uruguayo)";
            countrymatrix[175] = "UZBEKISTAN (Uzbekistan Sum)";
            countrymatrix[176] = "VENEZUELA (Bolivar Fuerte)";
            countrymatrix[177] = "VIET NAM (Dong)";
            countrymatrix[178] = "VIRGIN ISLANDS (BRITISH) (US Dollar)";
            countrymatrix[179] = "VIRGIN ISLANDS (U.S.) (US Dollar)";
            countrymatrix[180] = "YEMEN (Yemeni Rial)";
            countrymatrix[181] = "ZIMBABWE (Zimbabwe Dollar)";
        }

        /// <summary>
        /// Runs for both user and programmatic selection changes, and copies the selected row's
        /// code and label into thecurrency.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indexes both tables directly, which relies on SelectedIndex being 0..181. The list
            // holds exactly the 182 table labels, and CopyDataIn always leaves a valid selection.
            thecurrency.monetaryunit = matrix[comboBox1.SelectedIndex];
            thecurrency.country = countrymatrix[comboBox1.SelectedIndex];
        }

        /// <summary>
        /// Adds labels in row order, so a combo item's index equals its table row; CopyDataIn and
        /// the change handler both depend on this mapping. Items are appended to whatever the list
        /// already holds.
        /// </summary>
        private void setupcombo1()
        {
            // Uses the same hard-coded 182 as the table size; a mismatch would either leave rows
            // out of the dropdown or read past the arrays.
            for (int i = 0; i < 182; i++)
            {
                comboBox1.Items.Add(countrymatrix[i]);
            }
        }

        /// <summary>
        /// Marks the selection as accepted before closing; the caller reads OKtoggle after the form
        /// has closed.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            OKtoggle = true;
            Close();
        }

        /// <summary>
        /// Clears the acceptance flag but does not restore the values given to SetData, so
        /// thecurrency keeps the last selection made in the dropdown.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            OKtoggle = false;
            Close();
        }
    }
}
