/*
 * Builds and returns a fixed table of 579 rows, each an eight-element string array, from inside
 * one static method that keeps no fields or shared state between calls. Every row holds a
 * sequential number, a short group code, an uppercase description, a decimal weight stored as
 * text, two "true"/"false" flags with opposite values, an optional number of another row, and a
 * second decimal tied to that reference. Rows are appended in ascending order of their first
 * field, so a row's list position is always its number minus one. Nothing is parsed or checked
 * here, so any numeric or boolean use of a field needs a conversion by whoever reads the list.
 */
using System.Collections;

namespace DatabaseUpdate
{
   /// <summary>
   /// The class has no fields and only a static builder, so an instance has nothing to hold, and
   /// two callers cannot affect each other through it. Because the data is compiled into code
   /// rather than read from a file or database, changing a weight or adding a row means editing and
   /// rebuilding this source.
   /// </summary>
   public  class DataUpdateWeightsCMS2007
    {
       /// <summary>
       /// Allocates a new ArrayList and 579 new string arrays on every call, so a caller may sort,
       /// filter, remove or overwrite entries without changing what the next call returns; the cost
       /// is rebuilding the whole table each time. The list is non-generic, so each item comes back
       /// typed as object and must be cast to string[] before its fields can be read. Every array
       /// below has exactly eight entries, so fields 0 to 7 can be indexed without a length check.
       /// </summary>
       public static System.Collections.ArrayList GetCMS2007UpdatedWeights()
       {
           // The 559 passed here only presizes the internal buffer and does not cap the list.
           // ArrayList grows its storage when Add goes past the current capacity, so all 579 rows
           // below are kept, and the buffer is enlarged once, on the 560th Add.
           System.Collections.ArrayList arrFieldsInfo = new ArrayList(559);

           // Field layout, traced on this first row: [0] "1" is the row number, [1] "01" the group
           // code, [2] the description, [3] "3.4651" the weight written with a dot as the decimal
           // separator, [4] "false" and [5] "true" the two flags, [6] "" meaning the row refers to
           // no other row, and [7] "0" the companion value. In this table [7] is zero ("0" or
           // "0.0000") whenever [6] is empty, so a nonzero [7] only appears next to a reference.
           arrFieldsInfo.Add(new string[] { "1", "01", "CRANIOTOMY AGE >17 W CC", "3.4651", "false", "true", "", "0" });
           // This is the first row with a reference: [6] "1" points back at row 1, whose
           // description differs only in "W CC" against "W/O CC". [7] "3.4574" is close to row 1's
           // weight 3.4651 but lower by 0.0077, so it cannot be rebuilt by copying the referenced
           // row's weight and must be read from this field. In every referencing row here the
           // target is the row just before it, and the target's own [6] is empty, so references
           // never form chains.
           arrFieldsInfo.Add(new string[] { "2", "01", "CRANIOTOMY AGE >17 W/O CC", "1.9525", "false", "true", "1", "3.4574" });
           arrFieldsInfo.Add(new string[] { "3", "01", "CRANIOTOMY AGE 0-17", "2.0113", "false", "true", "", "0" });
           // Retired rows keep their slot, with the description "NO LONGER VALID" and weight "0",
           // instead of being dropped. That keeps the rule that list position equals row number
           // minus one; deleting row 4 would shift rows 5 to 579 down by one place and break any
           // lookup by position. Placeholders still carry a group code and flags like live rows.
           arrFieldsInfo.Add(new string[] { "4", "01", "NO LONGER VALID", "0", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "5", "01", "NO LONGER VALID", "0", "false", "true", "", "0" });
           // Row 6 has no neighbour sharing its description stem, so it stands alone with an empty
           // [6]. Many rows are unpaired in this way; a reference appears only where the code
           // explicitly links a row to the one before it.
           arrFieldsInfo.Add(new string[] { "6", "01", "CARPAL TUNNEL RELEASE", "0.791", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "7", "01", "PERIPH & CRANIAL NERVE & OTHER NERV SYST PROC W CC", "2.6609", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "8", "01", "PERIPH & CRANIAL NERVE & OTHER NERV SYST PROC W/O CC", "1.5953", "false", "true", "7", "2.6576" });
           // The flags swap here: from row 9 onward [4] is "true" and [5] "false", the reverse of
           // rows 1 to 8. In each row of the table the two flags are opposite, so either one tells
           // which of the two kinds a row belongs to. Both are stored as text, so a reader that
           // needs booleans must convert "true"/"false" itself.
           arrFieldsInfo.Add(new string[] { "9", "01", "SPINAL DISORDERS & INJURIES", "1.3647", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "10", "01", "NERVOUS SYSTEM NEOPLASMS W CC", "1.2556", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "11", "01", "NERVOUS SYSTEM NEOPLASMS W/O CC", "0.8592", "true", "false", "10", "1.2544" });
           arrFieldsInfo.Add(new string[] { "12", "01", "DEGENERATIVE NERVOUS SYSTEM DISORDERS", "0.9322", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "13", "01", "MULTIPLE SCLEROSIS & CEREBELLAR ATAXIA", "0.8541", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "14", "01", "INTRACRANIAL HEMORRHAGE OR CEREBRAL INFARCTION", "1.2118", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "15", "01", "NONSPECIFIC CVA & PRECEREBRAL OCCLUSION W/O INFARCT", "0.9442", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "16", "01", "NONSPECIFIC CEREBROVASCULAR DISORDERS W CC", "1.3579", "true", "false", "", "0" });
           // Row 17 links to row 16: the target weight is 1.3579 and the companion [7] is 1.3552,
           // lower by 0.0027. Its own weight, 0.7141, is about half the target's. Because the link
           // is held in [6], the pairing does not depend on the two descriptions sharing text.
           arrFieldsInfo.Add(new string[] { "17", "01", "NONSPECIFIC CEREBROVASCULAR DISORDERS W/O CC", "0.7141", "true", "false", "16", "1.3552" });
           arrFieldsInfo.Add(new string[] { "18", "01", "CRANIAL & PERIPHERAL NERVE DISORDERS W CC", "1.0038", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "19", "01", "CRANIAL & PERIPHERAL NERVE DISORDERS W/O CC", "0.7194", "true", "false", "18", "1.0043" });
           // A retired row in the middle of a run of "true"/"false" rows takes that run's flags,
           // while rows 4 and 5 earlier carried "false"/"true". A placeholder's flags therefore
           // match its neighbours rather than one fixed value, so weight or description, not the
           // flags, is what marks a row as retired.
           arrFieldsInfo.Add(new string[] { "20", "01", "NO LONGER VALID", "0", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "21", "01", "VIRAL MENINGITIS", "1.413", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "22", "01", "HYPERTENSIVE ENCEPHALOPATHY", "1.1652", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "23", "01", "NONTRAUMATIC STUPOR & COMA", "0.8015", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "24", "01", "NO LONGER VALID", "0", "true", "false", "", "0" });
           // Row 25 refers to row 24, which is itself a weight-"0" placeholder, and its own [7] is
           // "0". The same holds for rows 149, 155 and 479: whenever the referenced row has weight
           // "0", [7] is "0" too. A reader that follows [6] must therefore expect to land on a NO
           // LONGER VALID row.
           arrFieldsInfo.Add(new string[] { "25", "01", "NO LONGER VALID", "0", "true", "false", "24", "0" });
           // The age split here is a separate row with no reference: row 26 covers ages 0-17 with
           // its own weight of 1.0076. The linked pairs in this part of the table come from the "W
           // CC"/"W/O CC" wording, not from the age wording.
           arrFieldsInfo.Add(new string[] { "26", "01", "SEIZURE & HEADACHE AGE 0-17", "1.0076", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "27", "01", "TRAUMATIC STUPOR & COMA, COMA >1 HR", "1.3499", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "28", "01", "TRAUMATIC STUPOR & COMA, COMA <1 HR AGE >17 W CC", "1.3357", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "29", "01", "TRAUMATIC STUPOR & COMA, COMA <1 HR AGE >17 W/O CC", "0.7401", "true", "false", "28", "1.3343" });
           arrFieldsInfo.Add(new string[] { "30", "01", "TRAUMATIC STUPOR & COMA, COMA <1 HR AGE 0-17", "0.3402", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "31", "01", "CONCUSSION AGE >17 W CC", "0.9796", "true", "false", "", "0" });
           // Row 32 links to row 31 (weight 0.9796) with [7] 0.9792, 0.0004 below the target,
           // while row 33, the 0-17 variant in the same trio, stays unlinked. A three-row age
           // group therefore yields only one reference.
           arrFieldsInfo.Add(new string[] { "32", "01", "CONCUSSION AGE >17 W/O CC", "0.6408", "true", "false", "31", "0.9792" });
           arrFieldsInfo.Add(new string[] { "33", "01", "CONCUSSION AGE 0-17", "0.2136", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "34", "01", "OTHER DISORDERS OF NERVOUS SYSTEM W CC", "1.0175", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "35", "01", "OTHER DISORDERS OF NERVOUS SYSTEM W/O CC", "0.6587", "true", "false", "34", "1.0165" });
           // The group code changes from "01" to "02" at row 36. Codes form runs here, but the
           // table is ordered by row number, not by code, so later rows such as 168 (code "03")
           // and 524 (code "01") sit outside their code's run. Collecting all rows of one code
           // needs a filter over the whole list rather than a contiguous slice.
           arrFieldsInfo.Add(new string[] { "36", "02", "RETINAL PROCEDURES", "0.8056", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "37", "02", "ORBITAL PROCEDURES", "1.2064", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "38", "02", "PRIMARY IRIS PROCEDURES", "0.6195", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "39", "02", "LENS PROCEDURES WITH OR WITHOUT VITRECTOMY", "0.6461", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "40", "02", "EXTRAOCULAR PROCEDURES EXCEPT ORBIT AGE >17", "1.0309", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "41", "02", "EXTRAOCULAR PROCEDURES EXCEPT ORBIT AGE 0-17", "0.3462", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "42", "02", "INTRAOCULAR PROCEDURES EXCEPT RETINA, IRIS & LENS", "0.7717", "false", "true", "", "0" });
           // Within group "02" the "false"/"true" rows (36 to 42) all come before the
           // "true"/"false" rows (43 to 48), so the flag change marks a boundary inside the group.
           // This ordering holds for this group but not for every group; group "14" later mixes
           // both flag kinds in alternating runs.
           arrFieldsInfo.Add(new string[] { "43", "02", "HYPHEMA", "0.6192", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "44", "02", "ACUTE MAJOR EYE INFECTIONS", "0.7186", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "45", "02", "NEUROLOGICAL EYE DISORDERS", "0.7434", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "46", "02", "OTHER DISORDERS OF THE EYE AGE >17 W CC", "0.7915", "true", "false", "", "0" });
           // Row 47 points at row 46 (weight 0.7915) with [7] 0.7903. Its own weight, 0.552, is
           // below the target's, as in most linked pairs. Row 149 later (1.4357 against a target
           // weight of 0) shows that a referencing row's weight is not always the lower one.
           arrFieldsInfo.Add(new string[] { "47", "02", "OTHER DISORDERS OF THE EYE AGE >17 W/O CC", "0.552", "true", "false", "46", "0.7903" });
           arrFieldsInfo.Add(new string[] { "48", "02", "OTHER DISORDERS OF THE EYE AGE 0-17", "0.305", "true", "false", "", "0" });
           // Group "03" starts at row 49 and runs to row 74, then reappears at rows 168, 169 and
           // 185 to 187. Its first rows are all "false"/"true" and unlinked, with weights from
           // 0.2137 (row 60) up to 1.6684 (row 49).
           arrFieldsInfo.Add(new string[] { "49", "03", "MAJOR HEAD & NECK PROCEDURES", "1.6684", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "50", "03", "SIALOADENECTOMY", "0.88", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "51", "03", "SALIVARY GLAND PROCEDURES EXCEPT SIALOADENECTOMY", "0.8788", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "52", "03", "CLEFT LIP & PALATE REPAIR", "0.6498", "false", "true", "", "0" });
           // Rows 53 and 54 split on age (">17" against "0-17") with weights 1.354 and 0.4944, and
           // neither carries a reference. Comparing descriptions is not enough to recover a link;
           // only [6] records one.
           arrFieldsInfo.Add(new string[] { "53", "03", "SINUS & MASTOID PROCEDURES AGE >17", "1.354", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "54", "03", "SINUS & MASTOID PROCEDURES AGE 0-17", "0.4944", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "55", "03", "MISCELLANEOUS EAR, NOSE, MOUTH & THROAT PROCEDURES", "0.9652", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "56", "03", "RHINOPLASTY", "0.8936", "false", "true", "", "0" });
           // Descriptions contain commas, ampersands and slashes, as in "T&A PROC, EXCEPT ...".
           // Writing rows to comma-separated text without quoting would split this description
           // into two columns and shift every later field of the row by one.
           arrFieldsInfo.Add(new string[] { "57", "03", "T&A PROC, EXCEPT TONSILLECTOMY &/OR ADENOIDECTOMY ONLY, AGE >17", "0.9975", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "58", "03", "T&A PROC, EXCEPT TONSILLECTOMY &/OR ADENOIDECTOMY ONLY, AGE 0-17", "0.2807", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "59", "03", "TONSILLECTOMY &/OR ADENOIDECTOMY ONLY, AGE >17", "0.6812", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "60", "03", "TONSILLECTOMY &/OR ADENOIDECTOMY ONLY, AGE 0-17", "0.2137", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "61", "03", "MYRINGOTOMY W TUBE INSERTION AGE >17", "1.5987", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "62", "03", "MYRINGOTOMY W TUBE INSERTION AGE 0-17", "0.3027", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "63", "03", "OTHER EAR, NOSE, MOUTH & THROAT O.R. PROCEDURES", "1.3959", "false", "true", "", "0" });
           // The flags switch from "false"/"true" to "true"/"false" at row 64 inside group "03".
           // The weight alone does not follow this boundary: row 64's 1.2498 is higher than
           // several of the "false"/"true" rows above it.
           arrFieldsInfo.Add(new string[] { "64", "03", "EAR, NOSE, MOUTH & THROAT MALIGNANCY", "1.2498", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "65", "03", "DYSEQUILIBRIUM", "0.6159", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "66", "03", "EPISTAXIS", "0.628", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "67", "03", "EPIGLOTTITIS", "0.8242", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "68", "03", "OTITIS MEDIA & URI AGE >17 W CC", "0.6605", "true", "false", "", "0" });
           // Row 69 links to row 68, and here [7] 0.6614 is higher than the target weight 0.6605.
           // The companion value can fall on either side of the referenced weight, so neither
           // "less than" nor "equal to" can be assumed when it is checked.
           arrFieldsInfo.Add(new string[] { "69", "03", "OTITIS MEDIA & URI AGE >17 W/O CC", "0.491", "true", "false", "68", "0.6614" });
           arrFieldsInfo.Add(new string[] { "70", "03", "OTITIS MEDIA & URI AGE 0-17", "0.3579", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "71", "03", "LARYNGOTRACHEITIS", "0.7758", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "72", "03", "NASAL TRAUMA & DEFORMITY", "0.7784", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "73", "03", "OTHER EAR, NOSE, MOUTH & THROAT DIAGNOSES AGE >17", "0.85", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "74", "03", "OTHER EAR, NOSE, MOUTH & THROAT DIAGNOSES AGE 0-17", "0.3441", "true", "false", "", "0" });
           // Group "04" starts at row 75. Weights in this part drop trailing zeros ("3.035" rather
           // than "3.0350"), whereas rows from 544 onward always write four decimals. A numeric
           // parse gives the same value for both forms, but comparing the raw text would not.
           arrFieldsInfo.Add(new string[] { "75", "04", "MAJOR CHEST PROCEDURES", "3.035", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "76", "04", "OTHER RESP SYSTEM O.R. PROCEDURES W CC", "2.8386", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "77", "04", "OTHER RESP SYSTEM O.R. PROCEDURES W/O CC", "1.1886", "false", "true", "76", "2.8356" });
           arrFieldsInfo.Add(new string[] { "78", "04", "PULMONARY EMBOLISM", "1.2357", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "79", "04", "RESPIRATORY INFECTIONS & INFLAMMATIONS AGE >17 W CC", "1.6268", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "80", "04", "RESPIRATORY INFECTIONS & INFLAMMATIONS AGE >17 W/O CC", "0.8943", "true", "false", "79", "1.6262" });
           arrFieldsInfo.Add(new string[] { "81", "04", "RESPIRATORY INFECTIONS & INFLAMMATIONS AGE 0-17", "1.5579", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "82", "04", "RESPIRATORY NEOPLASMS", "1.4121", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "83", "04", "MAJOR CHEST TRAUMA W CC", "1.0308", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "84", "04", "MAJOR CHEST TRAUMA W/O CC", "0.6028", "true", "false", "83", "1.0306" });
           arrFieldsInfo.Add(new string[] { "85", "04", "PLEURAL EFFUSION W CC", "1.2459", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "86", "04", "PLEURAL EFFUSION W/O CC", "0.7132", "true", "false", "85", "1.2457" });
           arrFieldsInfo.Add(new string[] { "87", "04", "PULMONARY EDEMA & RESPIRATORY FAILURE", "1.3838", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "88", "04", "CHRONIC OBSTRUCTIVE PULMONARY DISEASE", "0.8878", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "89", "04", "SIMPLE PNEUMONIA & PLEURISY AGE >17 W CC", "1.0376", "true", "false", "", "0" });
           // Row 90 links to row 89, and [7] 1.0376 equals the target weight exactly. Rows 95, 100
           // and 102 match in the same way, while row 2 does not, so some pairs have equal values
           // and others differ slightly. Code that needs [7] must read it rather than derive it.
           arrFieldsInfo.Add(new string[] { "90", "04", "SIMPLE PNEUMONIA & PLEURISY AGE >17 W/O CC", "0.6148", "true", "false", "89", "1.0376" });
           arrFieldsInfo.Add(new string[] { "91", "04", "SIMPLE PNEUMONIA & PLEURISY AGE 0-17", "0.5598", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "92", "04", "INTERSTITIAL LUNG DISEASE W CC", "1.1979", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "93", "04", "INTERSTITIAL LUNG DISEASE W/O CC", "0.7437", "true", "false", "92", "1.1977" });
           arrFieldsInfo.Add(new string[] { "94", "04", "PNEUMOTHORAX W CC", "1.1474", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "95", "04", "PNEUMOTHORAX W/O CC", "0.5871", "true", "false", "94", "1.1474" });
           arrFieldsInfo.Add(new string[] { "96", "04", "BRONCHITIS & ASTHMA AGE >17 W CC", "0.735", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "97", "04", "BRONCHITIS & ASTHMA AGE >17 W/O CC", "0.5429", "true", "false", "96", "0.7355" });
           arrFieldsInfo.Add(new string[] { "98", "04", "BRONCHITIS & ASTHMA AGE 0-17", "0.587", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "99", "04", "RESPIRATORY SIGNS & SYMPTOMS W CC", "0.7155", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "100", "04", "RESPIRATORY SIGNS & SYMPTOMS W/O CC", "0.5411", "true", "false", "99", "0.7155" });
           arrFieldsInfo.Add(new string[] { "101", "04", "OTHER RESPIRATORY SYSTEM DIAGNOSES W CC", "0.8614", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "102", "04", "OTHER RESPIRATORY SYSTEM DIAGNOSES W/O CC", "0.5622", "true", "false", "101", "0.8614" });
           // Row 103 carries the five-character code "99999" instead of a two-digit group code, as
           // do rows 480 to 483, 495, 512, 513, 541 and 542. Codes therefore vary in length from
           // zero to five characters, and anything that stores or compares them as exactly two
           // characters would mishandle these rows. Its weight, 18.8653, is second only to row
           // 541's.
           arrFieldsInfo.Add(new string[] { "103", "99999", "HEART TRANSPLANT OR IMPLANT OF HEART ASSIST SYSTEM", "18.8653", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "104", "05", "CARDIAC VALVE & OTH MAJOR CARDIOTHORACIC PROC W CARD CATH", "8.2903", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "105", "05", "CARDIAC VALVE & OTH MAJOR CARDIOTHORACIC PROC W/O CARD CATH", "6.0567", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "106", "05", "CORONARY BYPASS W PTCA", "6.7383", "false", "true", "", "0" });
           // Rows 107, 109, 112, 115 and 116 are retired placeholders scattered among live rows of
           // group "05". Each keeps the "false"/"true" flags of the run around it, so filtering
           // live rows by flag does not remove them; only the weight "0" or the description does.
           arrFieldsInfo.Add(new string[] { "107", "05", "NO LONGER VALID", "0", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "108", "05", "OTHER CARDIOTHORACIC PROCEDURES", "5.7544", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "109", "05", "NO LONGER VALID", "0", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "110", "05", "MAJOR CARDIOVASCULAR PROCEDURES W CC", "3.8064", "false", "true", "", "0" });
           // Row 111 links to row 110 with [7] 3.805, a value written with three decimals because
           // trailing zeros are dropped in this part of the table. The target weight is 3.8064, so
           // the companion is lower by 0.0014.
           arrFieldsInfo.Add(new string[] { "111", "05", "MAJOR CARDIOVASCULAR PROCEDURES W/O CC", "2.4879", "false", "true", "110", "3.805" });
           arrFieldsInfo.Add(new string[] { "112", "05", "NO LONGER VALID", "0", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "113", "05", "AMPUTATION FOR CIRC SYSTEM DISORDERS EXCEPT UPPER LIMB & TOE", "3.2646", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "114", "05", "UPPER LIMB & TOE AMPUTATION FOR CIRC SYSTEM DISORDERS", "1.7527", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "115", "05", "NO LONGER VALID", "0", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "116", "05", "NO LONGER VALID", "0", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "117", "05", "CARDIAC PACEMAKER REVISION EXCEPT DEVICE REPLACEMENT", "1.3713", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "118", "05", "CARDIAC PACEMAKER DEVICE REPLACEMENT", "1.6687", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "119", "05", "VEIN LIGATION & STRIPPING", "1.4554", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "120", "05", "OTHER CIRCULATORY SYSTEM O.R. PROCEDURES", "2.4173", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "121", "05", "CIRCULATORY DISORDERS W AMI & MAJOR COMP, DISCHARGED ALIVE", "1.6166", "true", "false", "", "0" });
           // Row 122 refers to row 121 even though the wording differs by "W/O MAJOR COMP" rather
           // than "W/O CC". Row 125 likewise points at row 124 through "W/O COMPLEX DIAG". Pairing
           // rows by searching for "W CC" and "W/O CC" text would miss both links, while [6]
           // records them directly.
           arrFieldsInfo.Add(new string[] { "122", "05", "CIRCULATORY DISORDERS W AMI W/O MAJOR COMP, DISCHARGED ALIVE", "0.9621", "true", "false", "121", "1.6161" });
           // Row 123 shares the prefix "CIRCULATORY DISORDERS W AMI" with rows 121 and 122 but has
           // no reference, and no row refers to it. A shared prefix alone does not place a row in
           // a linked pair.
           arrFieldsInfo.Add(new string[] { "123", "05", "CIRCULATORY DISORDERS W AMI, EXPIRED", "1.4902", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "124", "05", "CIRCULATORY DISORDERS EXCEPT AMI, W CARD CATH & COMPLEX DIAG", "1.4099", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "125", "05", "CIRCULATORY DISORDERS EXCEPT AMI, W CARD CATH W/O COMPLEX DIAG", "1.053", "true", "false", "124", "1.4098" });
           arrFieldsInfo.Add(new string[] { "126", "05", "ACUTE & SUBACUTE ENDOCARDITIS", "2.6653", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "127", "05", "HEART FAILURE & SHOCK", "1.049", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "128", "05", "DEEP VEIN THROMBOPHLEBITIS", "0.7499", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "129", "05", "CARDIAC ARREST, UNEXPLAINED", "1.0118", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "130", "05", "PERIPHERAL VASCULAR DISORDERS W CC", "0.9712", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "131", "05", "PERIPHERAL VASCULAR DISORDERS W/O CC", "0.5755", "true", "false", "130", "0.9709" });
           arrFieldsInfo.Add(new string[] { "132", "05", "ATHEROSCLEROSIS W CC", "0.6318", "true", "false", "", "0" });
           // Row 133 links to row 132, and [7] 0.6318 equals that target's weight. The gap between
           // the two weights (0.6318 against 0.5494) is small compared with row 131's pair (0.9712
           // against 0.5755), so the ratio between paired weights varies widely.
           arrFieldsInfo.Add(new string[] { "133", "05", "ATHEROSCLEROSIS W/O CC", "0.5494", "true", "false", "132", "0.6318" });
           arrFieldsInfo.Add(new string[] { "134", "05", "HYPERTENSION", "0.6189", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "135", "05", "CARDIAC CONGENITAL & VALVULAR DISORDERS AGE >17 W CC", "0.9405", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "136", "05", "CARDIAC CONGENITAL & VALVULAR DISORDERS AGE >17 W/O CC", "0.658", "true", "false", "135", "0.9404" });
           arrFieldsInfo.Add(new string[] { "137", "05", "CARDIAC CONGENITAL & VALVULAR DISORDERS AGE 0-17", "0.8393", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "138", "05", "CARDIAC ARRHYTHMIA & CONDUCTION DISORDERS W CC", "0.8365", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "139", "05", "CARDIAC ARRHYTHMIA & CONDUCTION DISORDERS W/O CC", "0.5297", "true", "false", "138", "0.8363" });
           arrFieldsInfo.Add(new string[] { "140", "05", "ANGINA PECTORIS", "0.5041", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "141", "05", "SYNCOPE & COLLAPSE W CC", "0.7633", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "142", "05", "SYNCOPE & COLLAPSE W/O CC", "0.6012", "true", "false", "141", "0.7627" });
           arrFieldsInfo.Add(new string[] { "143", "05", "CHEST PAIN", "0.5637", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "144", "05", "OTHER CIRCULATORY SYSTEM DIAGNOSES W CC", "1.3381", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "145", "05", "OTHER CIRCULATORY SYSTEM DIAGNOSES W/O CC", "0.5834", "true", "false", "144", "1.3365" });
           // Group "06" starts at row 146. Row 147 links to row 146 with [7] 2.7392, 0.0039 below
           // the target weight 2.7431; the difference is larger here than in most pairs in the
           // earlier groups.
           arrFieldsInfo.Add(new string[] { "146", "06", "RECTAL RESECTION W CC", "2.7431", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "147", "06", "RECTAL RESECTION W/O CC", "1.5124", "false", "true", "146", "2.7392" });
           arrFieldsInfo.Add(new string[] { "148", "06", "NO LONGER VALID", "0", "false", "true", "", "0" });
           // Row 149 keeps a live weight, 1.4357, yet points at row 148, a retired placeholder.
           // Because the target's weight is "0", [7] is "0" as well. Any reader that follows the
           // reference must cope with a target row that has no usable weight.
           arrFieldsInfo.Add(new string[] { "149", "06", "MAJOR SMALL & LARGE BOWEL PROCEDURES W/O CC", "1.4357", "false", "true", "148", "0" });
           arrFieldsInfo.Add(new string[] { "150", "06", "PERITONEAL ADHESIOLYSIS W CC", "2.7871", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "151", "06", "PERITONEAL ADHESIOLYSIS W/O CC", "1.2863", "false", "true", "150", "2.7852" });
           arrFieldsInfo.Add(new string[] { "152", "06", "MINOR SMALL & LARGE BOWEL PROCEDURES W CC", "1.8859", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "153", "06", "MINOR SMALL & LARGE BOWEL PROCEDURES W/O CC", "1.0983", "false", "true", "152", "1.8876" });
           arrFieldsInfo.Add(new string[] { "154", "06", "NO LONGER VALID", "0", "false", "true", "", "0" });
           // Row 155 repeats the pattern of row 149: a live weight of 1.2948, a reference to the
           // retired row 154, and [7] "0". Row 156, its 0-17 counterpart, stays unlinked.
           arrFieldsInfo.Add(new string[] { "155", "06", "STOMACH, ESOPHAGEAL & DUODENAL PROCEDURES AGE >17 W/O CC", "1.2948", "false", "true", "154", "0" });
           arrFieldsInfo.Add(new string[] { "156", "06", "STOMACH, ESOPHAGEAL & DUODENAL PROCEDURES AGE 0-17", "0.8644", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "157", "06", "ANAL & STOMAL PROCEDURES W CC", "1.343", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "158", "06", "ANAL & STOMAL PROCEDURES W/O CC", "0.6577", "false", "true", "157", "1.3421" });
           arrFieldsInfo.Add(new string[] { "159", "06", "HERNIA PROCEDURES EXCEPT INGUINAL & FEMORAL AGE >17 W CC", "1.4316", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "160", "06", "HERNIA PROCEDURES EXCEPT INGUINAL & FEMORAL AGE >17 W/O CC", "0.8675", "false", "true", "159", "1.4316" });
           arrFieldsInfo.Add(new string[] { "161", "06", "INGUINAL & FEMORAL HERNIA PROCEDURES AGE >17 W CC", "1.2403", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "162", "06", "INGUINAL & FEMORAL HERNIA PROCEDURES AGE >17 W/O CC", "0.6916", "false", "true", "161", "1.2405" });
           arrFieldsInfo.Add(new string[] { "163", "06", "HERNIA PROCEDURES AGE 0-17", "0.6809", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "164", "06", "APPENDECTOMY W COMPLICATED PRINCIPAL DIAG W CC", "2.1474", "false", "true", "", "0" });
           // Row 165 links to row 164, and [7] 2.1484 is 0.001 above the target's 2.1474. Row 167
           // just below goes the other way (1.402 against 1.4035), so adjacent pairs in the same
           // group do not share a direction.
           arrFieldsInfo.Add(new string[] { "165", "06", "APPENDECTOMY W COMPLICATED PRINCIPAL DIAG W/O CC", "1.1843", "false", "true", "164", "2.1484" });
           arrFieldsInfo.Add(new string[] { "166", "06", "APPENDECTOMY W/O COMPLICATED PRINCIPAL DIAG W CC", "1.4035", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "167", "06", "APPENDECTOMY W/O COMPLICATED PRINCIPAL DIAG W/O CC", "0.9001", "false", "true", "166", "1.402" });
           // Row 168 carries code "03" although its neighbours carry "06", which confirms that
           // numbering and code grouping are independent. Row 169 links to it with [7] 1.2829,
           // 0.0002 above row 168's weight 1.2827.
           arrFieldsInfo.Add(new string[] { "168", "03", "MOUTH PROCEDURES W CC", "1.2827", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "169", "03", "MOUTH PROCEDURES W/O CC", "0.7679", "false", "true", "168", "1.2829" });
           arrFieldsInfo.Add(new string[] { "170", "06", "OTHER DIGESTIVE SYSTEM O.R. PROCEDURES W CC", "2.9921", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "171", "06", "OTHER DIGESTIVE SYSTEM O.R. PROCEDURES W/O CC", "1.2242", "false", "true", "170", "2.9902" });
           arrFieldsInfo.Add(new string[] { "172", "06", "DIGESTIVE MALIGNANCY W CC", "1.4293", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "173", "06", "DIGESTIVE MALIGNANCY W/O CC", "0.7645", "true", "false", "172", "1.428" });
           arrFieldsInfo.Add(new string[] { "174", "06", "G.I. HEMORRHAGE W CC", "1.0296", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "175", "06", "G.I. HEMORRHAGE W/O CC", "0.5808", "true", "false", "174", "1.0295" });
           arrFieldsInfo.Add(new string[] { "176", "06", "COMPLICATED PEPTIC ULCER", "1.1275", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "177", "06", "UNCOMPLICATED PEPTIC ULCER W CC", "0.9333", "true", "false", "", "0" });
           // Row 178 links to row 177 with [7] 0.9347, 0.0014 above the target 0.9333. Row 176,
           // which shares the stem "PEPTIC ULCER", is not part of the pair, and the link stays
           // between 177 and 178 only.
           arrFieldsInfo.Add(new string[] { "178", "06", "UNCOMPLICATED PEPTIC ULCER W/O CC", "0.69", "true", "false", "177", "0.9347" });
           arrFieldsInfo.Add(new string[] { "179", "06", "INFLAMMATORY BOWEL DISEASE", "1.0804", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "180", "06", "G.I. OBSTRUCTION W CC", "0.993", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "181", "06", "G.I. OBSTRUCTION W/O CC", "0.5784", "true", "false", "180", "0.9925" });
           arrFieldsInfo.Add(new string[] { "182", "06", "ESOPHAGITIS, GASTROENT & MISC DIGEST DISORDERS AGE >17 W CC", "0.7853", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "183", "06", "ESOPHAGITIS, GASTROENT & MISC DIGEST DISORDERS AGE >17 W/O CC", "0.5841", "true", "false", "182", "0.7855" });
           arrFieldsInfo.Add(new string[] { "184", "06", "ESOPHAGITIS, GASTROENT & MISC DIGEST DISORDERS AGE 0-17", "0.6192", "true", "false", "", "0" });
           // Rows 185 to 187 return to code "03" in the middle of group "06", again placed by row
           // number rather than by code. A report that groups rows by code and walks the list in
           // order would see code "03" three separate times.
           arrFieldsInfo.Add(new string[] { "185", "03", "DENTAL & ORAL DIS EXCEPT EXTRACTIONS & RESTORATIONS, AGE >17", "0.8886", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "186", "03", "DENTAL & ORAL DIS EXCEPT EXTRACTIONS & RESTORATIONS, AGE 0-17", "0.3294", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "187", "03", "DENTAL EXTRACTIONS & RESTORATIONS", "0.8421", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "188", "06", "OTHER DIGESTIVE SYSTEM DIAGNOSES AGE >17 W CC", "1.0931", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "189", "06", "OTHER DIGESTIVE SYSTEM DIAGNOSES AGE >17 W/O CC", "0.5916", "true", "false", "188", "1.0922" });
           arrFieldsInfo.Add(new string[] { "190", "06", "OTHER DIGESTIVE SYSTEM DIAGNOSES AGE 0-17", "0.6351", "true", "false", "", "0" });
           // Group "07" starts at row 191. Row 192 links to row 191 with [7] 3.933, 0.0054 below
           // the target weight 3.9384; this is among the larger gaps in the table.
           arrFieldsInfo.Add(new string[] { "191", "07", "PANCREAS, LIVER & SHUNT PROCEDURES W CC", "3.9384", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "192", "07", "PANCREAS, LIVER & SHUNT PROCEDURES W/O CC", "1.674", "false", "true", "191", "3.933" });
           arrFieldsInfo.Add(new string[] { "193", "07", "BILIARY TRACT PROC EXCEPT ONLY CHOLECYST W OR W/O C.D.E. W CC", "3.3831", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "194", "07", "BILIARY TRACT PROC EXCEPT ONLY CHOLECYST W OR W/O C.D.E. W/O CC", "1.5879", "false", "true", "193", "3.3813" });
           arrFieldsInfo.Add(new string[] { "195", "07", "CHOLECYSTECTOMY W C.D.E. W CC", "3.0501", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "196", "07", "CHOLECYSTECTOMY W C.D.E. W/O CC", "1.5412", "false", "true", "195", "3.0519" });
           arrFieldsInfo.Add(new string[] { "197", "07", "CHOLECYSTECTOMY EXCEPT BY LAPAROSCOPE W/O C.D.E. W CC", "2.5518", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "198", "07", "CHOLECYSTECTOMY EXCEPT BY LAPAROSCOPE W/O C.D.E. W/O CC", "1.1781", "false", "true", "197", "2.5503" });
           // Rows 199 and 200 differ only by "MALIGNANCY" against "NON-MALIGNANCY" and have no
           // link between them. The second has the higher weight (2.8402 against 2.235), so the
           // order in which two related rows appear says nothing about which weight is larger.
           arrFieldsInfo.Add(new string[] { "199", "07", "HEPATOBILIARY DIAGNOSTIC PROCEDURE FOR MALIGNANCY", "2.235", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "200", "07", "HEPATOBILIARY DIAGNOSTIC PROCEDURE FOR NON-MALIGNANCY", "2.8402", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "201", "07", "OTHER HEPATOBILIARY OR PANCREAS O.R. PROCEDURES", "3.7905", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "202", "07", "CIRRHOSIS & ALCOHOLIC HEPATITIS", "1.3396", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "203", "07", "MALIGNANCY OF HEPATOBILIARY SYSTEM OR PANCREAS", "1.3672", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "204", "07", "DISORDERS OF PANCREAS EXCEPT MALIGNANCY", "1.0989", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "205", "07", "DISORDERS OF LIVER EXCEPT MALIG,CIRR,ALC HEPA W CC", "1.2013", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "206", "07", "DISORDERS OF LIVER EXCEPT MALIG,CIRR,ALC HEPA W/O CC", "0.7287", "true", "false", "205", "1.2005" });
           arrFieldsInfo.Add(new string[] { "207", "07", "DISORDERS OF THE BILIARY TRACT W CC", "1.1839", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "208", "07", "DISORDERS OF THE BILIARY TRACT W/O CC", "0.689", "true", "false", "207", "1.1824" });
           // Group "08" starts with a retired row, so the first row of a code's run can be a
           // placeholder. Taking the first row of each code as a representative would, here, pick
           // weight "0".
           arrFieldsInfo.Add(new string[] { "209", "08", "NO LONGER VALID", "0", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "210", "08", "HIP & FEMUR PROCEDURES EXCEPT MAJOR JOINT AGE >17 W CC", "1.9022", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "211", "08", "HIP & FEMUR PROCEDURES EXCEPT MAJOR JOINT AGE >17 W/O CC", "1.2939", "false", "true", "210", "1.9021" });
           arrFieldsInfo.Add(new string[] { "212", "08", "HIP & FEMUR PROCEDURES EXCEPT MAJOR JOINT AGE 0-17", "0.9164", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "213", "08", "AMPUTATION FOR MUSCULOSKELETAL SYSTEM & CONN TISSUE DISORDERS", "2.1174", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "214", "08", "NO LONGER VALID", "0", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "215", "08", "NO LONGER VALID", "0", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "216", "08", "BIOPSIES OF MUSCULOSKELETAL SYSTEM & CONNECTIVE TISSUE", "1.8744", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "217", "08", "WND DEBRID & SKN GRFT EXCEPT HAND,FOR MUSCSKELET & CONN TISS DIS", "3.0499", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "218", "08", "LOWER EXTREM & HUMER PROC EXCEPT HIP,FOOT,FEMUR AGE >17 W CC", "1.7053", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "219", "08", "LOWER EXTREM & HUMER PROC EXCEPT HIP,FOOT,FEMUR AGE >17 W/O CC", "1.1033", "false", "true", "218", "1.7057" });
           arrFieldsInfo.Add(new string[] { "220", "08", "LOWER EXTREM & HUMER PROC EXCEPT HIP,FOOT,FEMUR AGE 0-17", "0.5988", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "221", "08", "NO LONGER VALID", "0", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "222", "08", "NO LONGER VALID", "0", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "223", "08", "MAJOR SHOULDER/ELBOW PROC, OR OTHER UPPER EXTREMITY PROC W CC", "1.1726", "false", "true", "", "0" });
           // Row 224 links to row 223 although the descriptions start differently ("SHOULDER,ELBOW
           // OR FOREARM PROC" against "MAJOR SHOULDER/ELBOW PROC"). Row 229 to row 228 follows the
           // same pattern. The link in [6] is the only thing that joins these pairs.
           arrFieldsInfo.Add(new string[] { "224", "08", "SHOULDER,ELBOW OR FOREARM PROC,EXC MAJOR JOINT PROC, W/O CC", "0.8574", "false", "true", "223", "1.1727" });
           arrFieldsInfo.Add(new string[] { "225", "08", "FOOT PROCEDURES", "1.2775", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "226", "08", "SOFT TISSUE PROCEDURES W CC", "1.634", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "227", "08", "SOFT TISSUE PROCEDURES W/O CC", "0.8618", "false", "true", "226", "1.6305" });
           arrFieldsInfo.Add(new string[] { "228", "08", "MAJOR THUMB OR JOINT PROC,OR OTH HAND OR WRIST PROC W CC", "1.1528", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "229", "08", "HAND OR WRIST PROC, EXCEPT MAJOR JOINT PROC, W/O CC", "0.7208", "false", "true", "228", "1.1538" });
           arrFieldsInfo.Add(new string[] { "230", "08", "LOCAL EXCISION & REMOVAL OF INT FIX DEVICES OF HIP & FEMUR", "1.3385", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "231", "08", "NO LONGER VALID", "0", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "232", "08", "ARTHROSCOPY", "0.9732", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "233", "08", "OTHER MUSCULOSKELET SYS & CONN TISS O.R. PROC W CC", "1.9033", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "234", "08", "OTHER MUSCULOSKELET SYS & CONN TISS O.R. PROC W/O CC", "1.2565", "false", "true", "233", "1.9028" });
           // The flags turn to "true"/"false" at row 235 within group "08". Rows of this code
           // reappear much later (471, 491, 496 to 503, 519, 520, 537, 538, 544 to 546, 572) with
           // either flag kind, so the run seen here is not the whole group.
           arrFieldsInfo.Add(new string[] { "235", "08", "FRACTURES OF FEMUR", "0.8226", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "236", "08", "FRACTURES OF HIP & PELVIS", "0.7688", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "237", "08", "SPRAINS, STRAINS, & DISLOCATIONS OF HIP, PELVIS & THIGH", "0.6573", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "238", "08", "OSTEOMYELITIS", "1.41", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "239", "08", "PATHOLOGICAL FRACTURES & MUSCULOSKELETAL & CONN TISS MALIGNANCY", "1.1203", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "240", "08", "CONNECTIVE TISSUE DISORDERS W CC", "1.3807", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "241", "08", "CONNECTIVE TISSUE DISORDERS W/O CC", "0.6637", "true", "false", "240", "1.3782" });
           arrFieldsInfo.Add(new string[] { "242", "08", "SEPTIC ARTHRITIS", "1.1045", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "243", "08", "MEDICAL BACK PROBLEMS", "0.797", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "244", "08", "BONE DISEASES & SPECIFIC ARTHROPATHIES W CC", "0.7394", "true", "false", "", "0" });
           // Row 245 links to row 244 with [7] 0.739, four decimals shortened to three by the
           // dropped trailing zero. Its target weight is 0.7394, so the gap is 0.0004.
           arrFieldsInfo.Add(new string[] { "245", "08", "BONE DISEASES & SPECIFIC ARTHROPATHIES W/O CC", "0.4943", "true", "false", "244", "0.739" });
           arrFieldsInfo.Add(new string[] { "246", "08", "NON-SPECIFIC ARTHROPATHIES", "0.6311", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "247", "08", "SIGNS & SYMPTOMS OF MUSCULOSKELETAL SYSTEM & CONN TISSUE", "0.5934", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "248", "08", "TENDONITIS, MYOSITIS & BURSITIS", "0.8876", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "249", "08", "AFTERCARE, MUSCULOSKELETAL SYSTEM & CONNECTIVE TISSUE", "0.7506", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "250", "08", "FX, SPRN, STRN & DISL OF FOREARM, HAND, FOOT AGE >17 W CC", "0.723", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "251", "08", "FX, SPRN, STRN & DISL OF FOREARM, HAND, FOOT AGE >17 W/O CC", "0.5122", "true", "false", "250", "0.7223" });
           arrFieldsInfo.Add(new string[] { "252", "08", "FX, SPRN, STRN & DISL OF FOREARM, HAND, FOOT AGE 0-17", "0.26", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "253", "08", "FX, SPRN, STRN & DISL OF UPARM,LOWLEG EX FOOT AGE >17 W CC", "0.818", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "254", "08", "FX, SPRN, STRN & DISL OF UPARM,LOWLEG EX FOOT AGE >17 W/O CC", "0.4978", "true", "false", "253", "0.8175" });
           arrFieldsInfo.Add(new string[] { "255", "08", "FX, SPRN, STRN & DISL OF UPARM,LOWLEG EX FOOT AGE 0-17", "0.3028", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "256", "08", "OTHER MUSCULOSKELETAL SYSTEM & CONNECTIVE TISSUE DIAGNOSES", "0.8714", "true", "false", "", "0" });
           // Group "09" starts at row 257. Row 258 links to row 257, and [7] 0.9123 equals the
           // target weight exactly, another pair where copying the target would happen to give the
           // right value.
           arrFieldsInfo.Add(new string[] { "257", "09", "TOTAL MASTECTOMY FOR MALIGNANCY W CC", "0.9123", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "258", "09", "TOTAL MASTECTOMY FOR MALIGNANCY W/O CC", "0.713", "false", "true", "257", "0.9123" });
           arrFieldsInfo.Add(new string[] { "259", "09", "SUBTOTAL MASTECTOMY FOR MALIGNANCY W CC", "1.006", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "260", "09", "SUBTOTAL MASTECTOMY FOR MALIGNANCY W/O CC", "0.6819", "false", "true", "259", "1.0057" });
           arrFieldsInfo.Add(new string[] { "261", "09", "BREAST PROC FOR NON-MALIGNANCY EXCEPT BIOPSY & LOCAL EXCISION", "0.9535", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "262", "09", "BREAST BIOPSY & LOCAL EXCISION FOR NON-MALIGNANCY", "0.9621", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "263", "09", "SKIN GRAFT &/OR DEBRID FOR SKN ULCER OR CELLULITIS W CC", "2.123", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "264", "09", "SKIN GRAFT &/OR DEBRID FOR SKN ULCER OR CELLULITIS W/O CC", "1.098", "false", "true", "263", "2.1206" });
           arrFieldsInfo.Add(new string[] { "265", "09", "SKIN GRAFT &/OR DEBRID EXCEPT FOR SKIN ULCER OR CELLULITIS W CC", "1.6951", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "266", "09", "SKIN GRAFT &/OR DEBRID EXCEPT FOR SKIN ULCER OR CELLULITIS W/O CC", "0.9136", "false", "true", "265", "1.695" });
           arrFieldsInfo.Add(new string[] { "267", "09", "PERIANAL & PILONIDAL PROCEDURES", "0.9444", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "268", "09", "SKIN, SUBCUTANEOUS TISSUE & BREAST PLASTIC PROCEDURES", "1.2219", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "269", "09", "OTHER SKIN, SUBCUT TISS & BREAST PROC W CC", "1.792", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "270", "09", "OTHER SKIN, SUBCUT TISS & BREAST PROC W/O CC", "0.8209", "false", "true", "269", "1.7923" });
           arrFieldsInfo.Add(new string[] { "271", "09", "SKIN ULCERS", "1.0763", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "272", "09", "MAJOR SKIN DISORDERS W CC", "1.0356", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "273", "09", "MAJOR SKIN DISORDERS W/O CC", "0.5853", "true", "false", "272", "1.0312" });
           arrFieldsInfo.Add(new string[] { "274", "09", "MALIGNANT BREAST DISORDERS W CC", "1.1315", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "275", "09", "MALIGNANT BREAST DISORDERS W/O CC", "0.5954", "true", "false", "274", "1.1327" });
           // Row 276 has no "W CC"/"W/O CC" partner and stays unlinked between two linked pairs
           // (274/275 and 277/278). References are therefore scattered through a group rather than
           // covering every row.
           arrFieldsInfo.Add(new string[] { "276", "09", "NON-MALIGANT BREAST DISORDERS", "0.743", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "277", "09", "CELLULITIS AGE >17 W CC", "0.8958", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "278", "09", "CELLULITIS AGE >17 W/O CC", "0.5649", "true", "false", "277", "0.895" });
           arrFieldsInfo.Add(new string[] { "279", "09", "CELLULITIS AGE 0-17", "0.7922", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "280", "09", "TRAUMA TO THE SKIN, SUBCUT TISS & BREAST AGE >17 W CC", "0.7716", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "281", "09", "TRAUMA TO THE SKIN, SUBCUT TISS & BREAST AGE >17 W/O CC", "0.5207", "true", "false", "280", "0.7716" });
           arrFieldsInfo.Add(new string[] { "282", "09", "TRAUMA TO THE SKIN, SUBCUT TISS & BREAST AGE 0-17", "0.2633", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "283", "09", "MINOR SKIN DISORDERS W CC", "0.7605", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "284", "09", "MINOR SKIN DISORDERS W/O CC", "0.4584", "true", "false", "283", "0.7603" });
           // Group "10" starts at row 285. Its "false"/"true" rows run from 285 to 293 and its
           // "true"/"false" rows from 294 to 301, the same procedure-then-other layout as group
           // "02".
           arrFieldsInfo.Add(new string[] { "285", "10", "AMPUTAT OF LOWER LIMB FOR ENDOCRINE,NUTRIT,& METABOL DISORDERS", "2.1774", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "286", "10", "ADRENAL & PITUITARY PROCEDURES", "1.9098", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "287", "10", "SKIN GRAFTS & WOUND DEBRID FOR ENDOC, NUTRIT & METAB DISORDERS", "1.9507", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "288", "10", "O.R. PROCEDURES FOR OBESITY", "1.913", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "289", "10", "PARATHYROID PROCEDURES", "0.9245", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "290", "10", "THYROID PROCEDURES", "0.8806", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "291", "10", "THYROGLOSSAL PROCEDURES", "0.5849", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "292", "10", "OTHER ENDOCRINE, NUTRIT & METAB O.R. PROC W CC", "2.6985", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "293", "10", "OTHER ENDOCRINE, NUTRIT & METAB O.R. PROC W/O CC", "1.3912", "false", "true", "292", "2.6914" });
           // Rows 294 and 295 split on age at 35 rather than 17, and neither is linked. Weights
           // 0.7869 and 0.7655 are close, so the age split here changes the weight by only 0.0214.
           arrFieldsInfo.Add(new string[] { "294", "10", "DIABETES AGE >35", "0.7869", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "295", "10", "DIABETES AGE 0-35", "0.7655", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "296", "10", "NUTRITIONAL & MISC METABOLIC DISORDERS AGE >17 W CC", "0.8334", "true", "false", "", "0" });
           // Row 297 links to row 296 with [7] 0.8334, equal to the target weight. Row 298, the
           // 0-17 variant, stays unlinked, repeating the three-row pattern seen in row 33.
           arrFieldsInfo.Add(new string[] { "297", "10", "NUTRITIONAL & MISC METABOLIC DISORDERS AGE >17 W/O CC", "0.509", "true", "false", "296", "0.8334" });
           arrFieldsInfo.Add(new string[] { "298", "10", "NUTRITIONAL & MISC METABOLIC DISORDERS AGE 0-17", "0.5753", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "299", "10", "INBORN ERRORS OF METABOLISM", "1.049", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "300", "10", "ENDOCRINE DISORDERS W CC", "1.1193", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "301", "10", "ENDOCRINE DISORDERS W/O CC", "0.6209", "true", "false", "300", "1.1175" });
           // Group "11" starts at row 302. Its first row has weight 3.1152 and no link, and the
           // linked pairs in this group begin at rows 304 and 305.
           arrFieldsInfo.Add(new string[] { "302", "11", "KIDNEY TRANSPLANT", "3.1152", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "303", "11", "KIDNEY,URETER & MAJOR BLADDER PROCEDURES FOR NEOPLASM", "1.9776", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "304", "11", "KIDNEY,URETER & MAJOR BLADDER PROC FOR NON-NEOPL W CC", "2.3473", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "305", "11", "KIDNEY,URETER & MAJOR BLADDER PROC FOR NON-NEOPL W/O CC", "1.152", "false", "true", "304", "2.3454" });
           arrFieldsInfo.Add(new string[] { "306", "11", "PROSTATECTOMY W CC", "1.339", "false", "true", "", "0" });
           // Row 307 links to row 306 with [7] 1.336, 0.003 below the target weight 1.339; the
           // pair's own weights differ by a factor of about two (1.339 against 0.6411).
           arrFieldsInfo.Add(new string[] { "307", "11", "PROSTATECTOMY W/O CC", "0.6411", "false", "true", "306", "1.336" });
           arrFieldsInfo.Add(new string[] { "308", "11", "MINOR BLADDER PROCEDURES W CC", "1.4594", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "309", "11", "MINOR BLADDER PROCEDURES W/O CC", "0.9022", "false", "true", "308", "1.457" });
           arrFieldsInfo.Add(new string[] { "310", "11", "TRANSURETHRAL PROCEDURES W CC", "1.2131", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "311", "11", "TRANSURETHRAL PROCEDURES W/O CC", "0.6552", "false", "true", "310", "1.2129" });
           arrFieldsInfo.Add(new string[] { "312", "11", "URETHRAL PROCEDURES, AGE >17 W CC", "1.1767", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "313", "11", "URETHRAL PROCEDURES, AGE >17 W/O CC", "0.7465", "false", "true", "312", "1.1767" });
           arrFieldsInfo.Add(new string[] { "314", "11", "URETHRAL PROCEDURES, AGE 0-17", "0.5076", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "315", "11", "OTHER KIDNEY & URINARY TRACT O.R. PROCEDURES", "2.1173", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "316", "11", "RENAL FAILURE", "1.2602", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "317", "11", "ADMIT FOR RENAL DIALYSIS", "0.8067", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "318", "11", "KIDNEY & URINARY TRACT NEOPLASMS W CC", "1.2376", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "319", "11", "KIDNEY & URINARY TRACT NEOPLASMS W/O CC", "0.6084", "true", "false", "318", "1.2348" });
           arrFieldsInfo.Add(new string[] { "320", "11", "KIDNEY & URINARY TRACT INFECTIONS AGE >17 W CC", "0.8769", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "321", "11", "KIDNEY & URINARY TRACT INFECTIONS AGE >17 W/O CC", "0.5793", "true", "false", "320", "0.8766" });
           arrFieldsInfo.Add(new string[] { "322", "11", "KIDNEY & URINARY TRACT INFECTIONS AGE 0-17", "0.616", "true", "false", "", "0" });
           // Row 323 describes the "W CC" case together with another condition ("&/OR ESW
           // LITHOTRIPSY"), yet row 324 still points at it. The target's description need not be
           // the exact mirror of the referencing row's text.
           arrFieldsInfo.Add(new string[] { "323", "11", "URINARY STONES W CC, &/OR ESW LITHOTRIPSY", "0.8259", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "324", "11", "URINARY STONES W/O CC", "0.5049", "true", "false", "323", "0.8266" });
           arrFieldsInfo.Add(new string[] { "325", "11", "KIDNEY & URINARY TRACT SIGNS & SYMPTOMS AGE >17 W CC", "0.6904", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "326", "11", "KIDNEY & URINARY TRACT SIGNS & SYMPTOMS AGE >17 W/O CC", "0.4544", "true", "false", "325", "0.6901" });
           arrFieldsInfo.Add(new string[] { "327", "11", "KIDNEY & URINARY TRACT SIGNS & SYMPTOMS AGE 0-17", "0.2109", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "328", "11", "URETHRAL STRICTURE AGE >17 W CC", "0.7294", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "329", "11", "URETHRAL STRICTURE AGE >17 W/O CC", "0.5198", "true", "false", "328", "0.7276" });
           arrFieldsInfo.Add(new string[] { "330", "11", "URETHRAL STRICTURE AGE 0-17", "0.3268", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "331", "11", "OTHER KIDNEY & URINARY TRACT DIAGNOSES AGE >17 W CC", "1.096", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "332", "11", "OTHER KIDNEY & URINARY TRACT DIAGNOSES AGE >17 W/O CC", "0.6255", "true", "false", "331", "1.0958" });
           arrFieldsInfo.Add(new string[] { "333", "11", "OTHER KIDNEY & URINARY TRACT DIAGNOSES AGE 0-17", "1.017", "true", "false", "", "0" });
           // Group "12" starts at row 334. Row 335 links to row 334 with [7] 1.4176, 0.0026 below
           // the target weight 1.4202; here the two paired weights are closer than usual (1.4202
           // against 1.1174).
           arrFieldsInfo.Add(new string[] { "334", "12", "MAJOR MALE PELVIC PROCEDURES W CC", "1.4202", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "335", "12", "MAJOR MALE PELVIC PROCEDURES W/O CC", "1.1174", "false", "true", "334", "1.4176" });
           arrFieldsInfo.Add(new string[] { "336", "12", "TRANSURETHRAL PROSTATECTOMY W CC", "0.8576", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "337", "12", "TRANSURETHRAL PROSTATECTOMY W/O CC", "0.5877", "false", "true", "336", "0.857" });
           arrFieldsInfo.Add(new string[] { "338", "12", "TESTES PROCEDURES, FOR MALIGNANCY", "1.3797", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "339", "12", "TESTES PROCEDURES, NON-MALIGNANCY AGE >17", "1.2553", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "340", "12", "TESTES PROCEDURES, NON-MALIGNANCY AGE 0-17", "0.2904", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "341", "12", "PENIS PROCEDURES", "1.3419", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "342", "12", "CIRCUMCISION AGE >17", "0.8103", "false", "true", "", "0" });
           // Row 343 has weight 0.1579, one of the smallest live weights in the table. Row 342,
           // its age >17 counterpart, has 0.8103; neither links to the other.
           arrFieldsInfo.Add(new string[] { "343", "12", "CIRCUMCISION AGE 0-17", "0.1579", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "344", "12", "OTHER MALE REPRODUCTIVE SYSTEM O.R. PROCEDURES FOR MALIGNANCY", "1.2124", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "345", "12", "OTHER MALE REPRODUCTIVE SYSTEM O.R. PROC EXCEPT FOR MALIGNANCY", "1.2987", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "346", "12", "MALIGNANCY, MALE REPRODUCTIVE SYSTEM, W CC", "1.0716", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "347", "12", "MALIGNANCY, MALE REPRODUCTIVE SYSTEM, W/O CC", "0.5385", "true", "false", "346", "1.072" });
           arrFieldsInfo.Add(new string[] { "348", "12", "BENIGN PROSTATIC HYPERTROPHY W CC", "0.7429", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "349", "12", "BENIGN PROSTATIC HYPERTROPHY W/O CC", "0.4615", "true", "false", "348", "0.7434" });
           arrFieldsInfo.Add(new string[] { "350", "12", "INFLAMMATION OF THE MALE REPRODUCTIVE SYSTEM", "0.7748", "true", "false", "", "0" });
           // Row 351 is a "true"/"false" row with weight 0.2422 and no link. Low weights appear
           // with either flag value, so the flags do not predict the weight's size.
           arrFieldsInfo.Add(new string[] { "351", "12", "STERILIZATION, MALE", "0.2422", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "352", "12", "OTHER MALE REPRODUCTIVE SYSTEM DIAGNOSES", "0.7819", "true", "false", "", "0" });
           // Group "13" starts at row 353. Row 355 links to row 354 with [7] 1.4947, 0.0019 below
           // the target's 1.4966.
           arrFieldsInfo.Add(new string[] { "353", "13", "PELVIC EVISCERATION, RADICAL HYSTERECTOMY & RADICAL VULVECTOMY", "1.8192", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "354", "13", "UTERINE,ADNEXA PROC FOR NON-OVARIAN/ADNEXAL MALIG W CC", "1.4966", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "355", "13", "UTERINE,ADNEXA PROC FOR NON-OVARIAN/ADNEXAL MALIG W/O CC", "0.9074", "false", "true", "354", "1.4947" });
           arrFieldsInfo.Add(new string[] { "356", "13", "FEMALE REPRODUCTIVE SYSTEM RECONSTRUCTIVE PROCEDURES", "0.7571", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "357", "13", "UTERINE & ADNEXA PROC FOR OVARIAN OR ADNEXAL MALIGNANCY", "2.225", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "358", "13", "UTERINE & ADNEXA PROC FOR NON-MALIGNANCY W CC", "1.1418", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "359", "13", "UTERINE & ADNEXA PROC FOR NON-MALIGNANCY W/O CC", "0.8053", "false", "true", "358", "1.1414" });
           arrFieldsInfo.Add(new string[] { "360", "13", "VAGINA, CERVIX & VULVA PROCEDURES", "0.8811", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "361", "13", "LAPAROSCOPY & INCISIONAL TUBAL INTERRUPTION", "1.0626", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "362", "13", "ENDOSCOPIC TUBAL INTERRUPTION", "0.3096", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "363", "13", "D&C, CONIZATION & RADIO-IMPLANT, FOR MALIGNANCY", "1.1028", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "364", "13", "D&C, CONIZATION EXCEPT FOR MALIGNANCY", "0.8936", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "365", "13", "OTHER FEMALE REPRODUCTIVE SYSTEM O.R. PROCEDURES", "2.0508", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "366", "13", "MALIGNANCY, FEMALE REPRODUCTIVE SYSTEM W CC", "1.2466", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "367", "13", "MALIGNANCY, FEMALE REPRODUCTIVE SYSTEM W/O CC", "0.5865", "true", "false", "366", "1.2461" });
           arrFieldsInfo.Add(new string[] { "368", "13", "INFECTIONS, FEMALE REPRODUCTIVE SYSTEM", "1.1697", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "369", "13", "MENSTRUAL & OTHER FEMALE REPRODUCTIVE SYSTEM DISORDERS", "0.6598", "true", "false", "", "0" });
           // Group "14" starts at row 370. Its flags alternate in short runs: 370-371
           // "false"/"true", 372-373 "true"/"false", 374-375 "false"/"true", then mixed again up
           // to 384. Unlike groups "02" and "10", this group cannot be split into two contiguous
           // flag runs.
           arrFieldsInfo.Add(new string[] { "370", "14", "CESAREAN SECTION W CC", "0.9002", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "371", "14", "CESAREAN SECTION W/O CC", "0.6565", "false", "true", "370", "0.9008" });
           arrFieldsInfo.Add(new string[] { "372", "14", "VAGINAL DELIVERY W COMPLICATING DIAGNOSES", "0.566", "true", "false", "", "0" });
           // Row 373 links to row 372 through "W/O COMPLICATING DIAGNOSES" rather than "W/O CC".
           // Its [7] 0.5654 is 0.0006 below the target's 0.566.
           arrFieldsInfo.Add(new string[] { "373", "14", "VAGINAL DELIVERY W/O COMPLICATING DIAGNOSES", "0.3911", "true", "false", "372", "0.5654" });
           arrFieldsInfo.Add(new string[] { "374", "14", "VAGINAL DELIVERY W STERILIZATION &/OR D&C", "0.6505", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "375", "14", "VAGINAL DELIVERY W O.R. PROC EXCEPT STERIL &/OR D&C", "1.1252", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "376", "14", "POSTPARTUM & POST ABORTION DIAGNOSES W/O O.R. PROCEDURE", "0.615", "true", "false", "", "0" });
           // Rows 376 and 377 differ only by "W/O O.R." against "W O.R.", and their flags are
           // swapped ("true"/"false" against "false"/"true"), with no reference between them. This
           // is one place where the flag difference lines up with a one-word difference in the
           // description.
           arrFieldsInfo.Add(new string[] { "377", "14", "POSTPARTUM & POST ABORTION DIAGNOSES W O.R. PROCEDURE", "1.2457", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "378", "14", "ECTOPIC PREGNANCY", "0.7163", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "379", "14", "THREATENED ABORTION", "0.4138", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "380", "14", "ABORTION W/O D&C", "0.443", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "381", "14", "ABORTION W D&C, ASPIRATION CURETTAGE OR HYSTEROTOMY", "0.707", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "382", "14", "FALSE LABOR", "0.1817", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "383", "14", "OTHER ANTEPARTUM DIAGNOSES W MEDICAL COMPLICATIONS", "0.5103", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "384", "14", "OTHER ANTEPARTUM DIAGNOSES W/O MEDICAL COMPLICATIONS", "0.379", "true", "false", "383", "0.5102" });
           // Group "15" starts at row 385, and all seven of its rows carry "true"/"false". Row 386
           // has weight 4.6519, the highest of any "true"/"false" row up to this point.
           arrFieldsInfo.Add(new string[] { "385", "15", "NEONATES, DIED OR TRANSFERRED TO ANOTHER ACUTE CARE FACILITY", "1.4107", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "386", "15", "EXTREME IMMATURITY OR RESPIRATORY DISTRESS SYNDROME, NEONATE", "4.6519", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "387", "15", "PREMATURITY W MAJOR PROBLEMS", "3.1771", "true", "false", "", "0" });
           // Row 388 links to row 387, and [7] 3.1771 equals the target weight exactly.
           arrFieldsInfo.Add(new string[] { "388", "15", "PREMATURITY W/O MAJOR PROBLEMS", "1.917", "true", "false", "387", "3.1771" });
           arrFieldsInfo.Add(new string[] { "389", "15", "FULL TERM NEONATE W MAJOR PROBLEMS", "3.2636", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "390", "15", "NEONATE W OTHER SIGNIFICANT PROBLEMS", "1.1551", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "391", "15", "NORMAL NEWBORN", "0.1564", "true", "false", "", "0" });
           // Group "16" starts at row 392. Rows 392 and 393 split on age without a link, with
           // weights 3.0202 and 1.3819.
           arrFieldsInfo.Add(new string[] { "392", "16", "SPLENECTOMY AGE >17", "3.0202", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "393", "16", "SPLENECTOMY AGE 0-17", "1.3819", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "394", "16", "OTHER O.R. PROCEDURES OF THE BLOOD AND BLOOD FORMING ORGANS", "1.9299", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "395", "16", "RED BLOOD CELL DISORDERS AGE >17", "0.7992", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "396", "16", "RED BLOOD CELL DISORDERS AGE 0-17", "0.6654", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "397", "16", "COAGULATION DISORDERS", "1.3267", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "398", "16", "RETICULOENDOTHELIAL & IMMUNITY DISORDERS W CC", "1.1269", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "399", "16", "RETICULOENDOTHELIAL & IMMUNITY DISORDERS W/O CC", "0.672", "true", "false", "398", "1.1253" });
           // Group "17" starts with a retired row, like group "08". Row 402 just below links to
           // row 401 with [7] 2.9657, 0.0005 above the target's 2.9652.
           arrFieldsInfo.Add(new string[] { "400", "17", "NO LONGER VALID", "0", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "401", "17", "LYMPHOMA & NON-ACUTE LEUKEMIA W OTHER O.R. PROC W CC", "2.9652", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "402", "17", "LYMPHOMA & NON-ACUTE LEUKEMIA W OTHER O.R. PROC W/O CC", "1.1612", "false", "true", "401", "2.9657" });
           arrFieldsInfo.Add(new string[] { "403", "17", "LYMPHOMA & NON-ACUTE LEUKEMIA W CC", "1.8625", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "404", "17", "LYMPHOMA & NON-ACUTE LEUKEMIA W/O CC", "0.9224", "true", "false", "403", "1.8609" });
           // Row 405 is the 0-17 half of an age split whose >17 half is row 473, 68 rows later.
           // Related rows need not be adjacent, and neither row carries a reference to the other.
           arrFieldsInfo.Add(new string[] { "405", "17", "ACUTE LEUKEMIA W/O MAJOR O.R. PROCEDURE AGE 0-17", "1.9592", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "406", "17", "MYELOPROLIF DISORD OR POORLY DIFF NEOPL W MAJ O.R.PROC W CC", "2.7201", "false", "true", "", "0" });
           // Row 407 links to row 406 with [7] 2.7165, 0.0036 below the target weight 2.7201.
           arrFieldsInfo.Add(new string[] { "407", "17", "MYELOPROLIF DISORD OR POORLY DIFF NEOPL W MAJ O.R.PROC W/O CC", "1.1545", "false", "true", "406", "2.7165" });
           arrFieldsInfo.Add(new string[] { "408", "17", "MYELOPROLIF DISORD OR POORLY DIFF NEOPL W OTHER O.R.PROC", "2.1651", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "409", "17", "RADIOTHERAPY", "1.2948", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "410", "17", "CHEMOTHERAPY W/O ACUTE LEUKEMIA AS SECONDARY DIAGNOSIS", "1.0908", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "411", "17", "HISTORY OF MALIGNANCY W/O ENDOSCOPY", "0.3681", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "412", "17", "HISTORY OF MALIGNANCY W ENDOSCOPY", "0.8559", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "413", "17", "OTHER MYELOPROLIF DIS OR POORLY DIFF NEOPL DIAG W CC", "1.3347", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "414", "17", "OTHER MYELOPROLIF DIS OR POORLY DIFF NEOPL DIAG W/O CC", "0.7678", "true", "false", "413", "1.3352" });
           // Group "18" starts with two retired rows that carry different flags: row 415 is
           // "false"/"true" and row 416 "true"/"false". Placeholders are not normalised to one
           // flag value.
           arrFieldsInfo.Add(new string[] { "415", "18", "NO LONGER VALID", "0", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "416", "18", "NO LONGER VALID", "0", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "417", "18", "SEPTICEMIA AGE 0-17", "1.8841", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "418", "18", "POSTOPERATIVE & POST-TRAUMATIC INFECTIONS", "1.0993", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "419", "18", "FEVER OF UNKNOWN ORIGIN AGE >17 W CC", "0.8614", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "420", "18", "FEVER OF UNKNOWN ORIGIN AGE >17 W/O CC", "0.5957", "true", "false", "419", "0.8616" });
           arrFieldsInfo.Add(new string[] { "421", "18", "VIRAL ILLNESS AGE >17", "0.7747", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "422", "18", "VIRAL ILLNESS & FEVER OF UNKNOWN ORIGIN AGE 0-17", "0.6176", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "423", "18", "OTHER INFECTIOUS & PARASITIC DISEASES DIAGNOSES", "1.8379", "true", "false", "", "0" });
           // Group "19" starts at row 424, its only "false"/"true" row. The rest, rows 425 to 432,
           // are "true"/"false" and unlinked.
           arrFieldsInfo.Add(new string[] { "424", "19", "O.R. PROCEDURE W PRINCIPAL DIAGNOSES OF MENTAL ILLNESS", "2.2487", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "425", "19", "ACUTE ADJUSTMENT REACTION & PSYCHOSOCIAL DYSFUNCTION", "0.6299", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "426", "19", "DEPRESSIVE NEUROSES", "0.5122", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "427", "19", "NEUROSES EXCEPT DEPRESSIVE", "0.558", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "428", "19", "DISORDERS OF PERSONALITY & IMPULSE CONTROL", "0.7797", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "429", "19", "ORGANIC DISTURBANCES & MENTAL RETARDATION", "0.8388", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "430", "19", "PSYCHOSES", "0.7261", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "431", "19", "CHILDHOOD MENTAL DISORDERS", "0.6729", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "432", "19", "OTHER MENTAL DISORDER DIAGNOSES", "0.6611", "true", "false", "", "0" });
           // Group "20" starts at row 433 and is followed by five consecutive retired rows, 434 to
           // 438. Live rows with code "20" return only at 521 to 523, so this group's live entries
           // are split across the table.
           arrFieldsInfo.Add(new string[] { "433", "20", "ALCOHOL/DRUG ABUSE OR DEPENDENCE, LEFT AMA", "0.3284", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "434", "20", "NO LONGER VALID", "0", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "435", "20", "NO LONGER VALID", "0", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "436", "20", "NO LONGER VALID", "0", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "437", "20", "NO LONGER VALID", "0", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "438", "20", "NO LONGER VALID", "0", "true", "false", "", "0" });
           // Group "21" starts at row 439. Row 443 links to row 442 with [7] 2.5515, 0.0018 below
           // the target weight 2.5533.
           arrFieldsInfo.Add(new string[] { "439", "21", "SKIN GRAFTS FOR INJURIES", "1.9071", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "440", "21", "WOUND DEBRIDEMENTS FOR INJURIES", "1.9291", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "441", "21", "HAND PROCEDURES FOR INJURIES", "0.992", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "442", "21", "OTHER O.R. PROCEDURES FOR INJURIES W CC", "2.5533", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "443", "21", "OTHER O.R. PROCEDURES FOR INJURIES W/O CC", "1.0498", "false", "true", "442", "2.5515" });
           arrFieldsInfo.Add(new string[] { "444", "21", "TRAUMATIC INJURY AGE >17 W CC", "0.7795", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "445", "21", "TRAUMATIC INJURY AGE >17 W/O CC", "0.5301", "true", "false", "444", "0.7776" });
           arrFieldsInfo.Add(new string[] { "446", "21", "TRAUMATIC INJURY AGE 0-17", "0.3037", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "447", "21", "ALLERGIC REACTIONS AGE >17", "0.5738", "true", "false", "", "0" });
           // Row 448 has weight "0.1", written with a single decimal because trailing zeros are
           // dropped; it is the smallest non-zero weight in the table. The value is the same as
           // 0.1000 if parsed, but the text is shorter than most weights.
           arrFieldsInfo.Add(new string[] { "448", "21", "ALLERGIC REACTIONS AGE 0-17", "0.1", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "449", "21", "POISONING & TOXIC EFFECTS OF DRUGS AGE >17 W CC", "0.8732", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "450", "21", "POISONING & TOXIC EFFECTS OF DRUGS AGE >17 W/O CC", "0.442", "true", "false", "449", "0.873" });
           arrFieldsInfo.Add(new string[] { "451", "21", "POISONING & TOXIC EFFECTS OF DRUGS AGE 0-17", "0.2697", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "452", "21", "COMPLICATIONS OF TREATMENT W CC", "1.0686", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "453", "21", "COMPLICATIONS OF TREATMENT W/O CC", "0.5297", "true", "false", "452", "1.068" });
           arrFieldsInfo.Add(new string[] { "454", "21", "OTHER INJURY, POISONING & TOXIC EFFECT DIAG W CC", "0.8616", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "455", "21", "OTHER INJURY, POISONING & TOXIC EFFECT DIAG W/O CC", "0.4864", "true", "false", "454", "0.8615" });
           // Group "22" begins with five retired rows, 456 to 460, which mix both flag kinds. Its
           // live rows appear only at 504 to 511, so counting a group's live rows requires
           // scanning the whole list.
           arrFieldsInfo.Add(new string[] { "456", "22", "NO LONGER VALID", "0", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "457", "22", "NO LONGER VALID", "0", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "458", "22", "NO LONGER VALID", "0", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "459", "22", "NO LONGER VALID", "0", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "460", "22", "NO LONGER VALID", "0", "true", "false", "", "0" });
           // Group "23" starts at row 461. Row 464 links to row 463, and [7] 0.7158 equals the
           // target's weight.
           arrFieldsInfo.Add(new string[] { "461", "23", "O.R. PROC W DIAGNOSES OF OTHER CONTACT W HEALTH SERVICES", "1.5707", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "462", "23", "REHABILITATION", "0.946", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "463", "23", "SIGNS & SYMPTOMS W CC", "0.7158", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "464", "23", "SIGNS & SYMPTOMS W/O CC", "0.5271", "true", "false", "463", "0.7158" });
           arrFieldsInfo.Add(new string[] { "465", "23", "AFTERCARE W HISTORY OF MALIGNANCY AS SECONDARY DIAGNOSIS", "0.5954", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "466", "23", "AFTERCARE W/O HISTORY OF MALIGNANCY AS SECONDARY DIAGNOSIS", "0.7634", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "467", "23", "OTHER FACTORS INFLUENCING HEALTH STATUS", "0.4759", "true", "false", "", "0" });
           // Row 468 has an empty group code. Rows 469, 470, 476 and 477 are also empty, so a
           // missing code is a valid value in this table rather than a sign of a missing field,
           // and code that looks rows up by code must allow "".
           arrFieldsInfo.Add(new string[] { "468", "", "EXTENSIVE O.R. PROCEDURE UNRELATED TO PRINCIPAL DIAGNOSIS", "3.9925", "false", "true", "", "0" });
           // Rows 469 and 470 have weight "0" without the NO LONGER VALID description. A zero
           // weight therefore does not by itself mark a row as retired; the description is what
           // separates these two from the placeholders.
           arrFieldsInfo.Add(new string[] { "469", "", "PRINCIPAL DIAGNOSIS INVALID AS DISCHARGE DIAGNOSIS", "0", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "470", "", "UNGROUPABLE", "0", "true", "false", "", "0" });
           // Row 471 carries code "08" but is numbered after group "23". From here on, row numbers
           // continue in sequence while codes jump between groups, so the code runs seen above no
           // longer hold.
           arrFieldsInfo.Add(new string[] { "471", "08", "BILATERAL OR MULTIPLE MAJOR JOINT PROCS OF LOWER EXTREMITY", "3.0424", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "472", "22", "NO LONGER VALID", "0", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "473", "17", "ACUTE LEUKEMIA W/O MAJOR O.R. PROCEDURE AGE >17", "3.3623", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "474", "04", "NO LONGER VALID", "0", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "475", "04", "NO LONGER VALID", "0", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "476", "", "PROSTATIC O.R. PROCEDURE UNRELATED TO PRINCIPAL DIAGNOSIS", "2.1654", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "477", "", "NON-EXTENSIVE O.R. PROCEDURE UNRELATED TO PRINCIPAL DIAGNOSIS", "2.091", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "478", "05", "NO LONGER VALID", "0", "false", "true", "", "0" });
           // Row 479 stays linked to the retired row 478, so its [7] is "0". Rows 553 and 554,
           // whose descriptions also begin "OTHER VASCULAR PROCEDURES", carry no reference at all.
           arrFieldsInfo.Add(new string[] { "479", "05", "OTHER VASCULAR PROCEDURES W/O CC", "1.4401", "false", "true", "478", "0" });
           // Rows 480 to 483 carry the code "99999", and 483 among them is retired. A row with
           // this code can still be a placeholder, so the code does not imply a live weight.
           arrFieldsInfo.Add(new string[] { "480", "99999", "LIVER TRANSPLANT AND/OR INTESTINAL TRANSPLANT", "9.4096", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "481", "99999", "BONE MARROW TRANSPLANT", "6.3929", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "482", "99999", "TRACHEOSTOMY FOR FACE,MOUTH & NECK DIAGNOSES", "3.349", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "483", "99999", "NO LONGER VALID", "0", "false", "true", "", "0" });
           // Group "24" appears at rows 484 to 487, its only rows. Weights run from 5.0967 at row
           // 484 down to 1.893 at row 487, the single "true"/"false" row of the group.
           arrFieldsInfo.Add(new string[] { "484", "24", "CRANIOTOMY FOR MULTIPLE SIGNIFICANT TRAUMA", "5.0967", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "485", "24", "LIMB REATTACHMENT, HIP AND FEMUR PROC FOR MULTIPLE SIGNIFICANT TRAUMA", "3.5048", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "486", "24", "OTHER O.R. PROCEDURES FOR MULTIPLE SIGNIFICANT TRAUMA", "4.8346", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "487", "24", "OTHER MULTIPLE SIGNIFICANT TRAUMA", "1.893", "true", "false", "", "0" });
           // Group "25" appears at rows 488 to 490, the highest code number in the table. Row 488
           // is "false"/"true" with weight 5.1298, and the other two are "true"/"false".
           arrFieldsInfo.Add(new string[] { "488", "25", "HIV W EXTENSIVE O.R. PROCEDURE", "5.1298", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "489", "25", "HIV W MAJOR RELATED CONDITION", "1.7921", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "490", "25", "HIV W OR W/O OTHER RELATED CONDITION", "1.0408", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "491", "08", "MAJOR JOINT & LIMB REATTACHMENT PROCEDURES OF UPPER EXTREMITY", "1.7203", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "492", "17", "CHEMOTHERAPY W ACUTE LEUKEMIA OR W USE OF HI DOSE CHEMOAGENT", "3.4892", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "493", "07", "LAPAROSCOPIC CHOLECYSTECTOMY W/O C.D.E. W CC", "1.828", "false", "true", "", "0" });
           // Row 494 links to row 493 with [7] 1.8291, 0.0011 above the target weight 1.828.
           arrFieldsInfo.Add(new string[] { "494", "07", "LAPAROSCOPIC CHOLECYSTECTOMY W/O C.D.E. W/O CC", "1.032", "false", "true", "493", "1.8291" });
           arrFieldsInfo.Add(new string[] { "495", "99999", "LUNG TRANSPLANT", "8.4182", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "496", "08", "COMBINED ANTERIOR/POSTERIOR SPINAL FUSION", "6.3782", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "497", "08", "SPINAL FUSION EXCEPT CERVICAL W CC", "3.8192", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "498", "08", "SPINAL FUSION EXCEPT CERVICAL W/O CC", "2.9896", "false", "true", "497", "3.8171" });
           arrFieldsInfo.Add(new string[] { "499", "08", "BACK & NECK PROCEDURES EXCEPT SPINAL FUSION W CC", "1.3887", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "500", "08", "BACK & NECK PROCEDURES EXCEPT SPINAL FUSION W/O CC", "0.9223", "false", "true", "499", "1.3863" });
           arrFieldsInfo.Add(new string[] { "501", "08", "KNEE PROCEDURES W PDX OF INFECTION W CC", "2.6427", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "502", "08", "KNEE PROCEDURES W PDX OF INFECTION W/O CC", "1.4274", "false", "true", "501", "2.6398" });
           arrFieldsInfo.Add(new string[] { "503", "08", "KNEE PROCEDURES W/O PDX OF INFECTION", "1.245", "false", "true", "", "0" });
           // Row 504 has weight 11.2524. Row 505, which differs by "W/O SKIN GFT" instead of
           // "W/SKIN GFT", has swapped flags and the much lower weight 2.633, and neither refers
           // to the other.
           arrFieldsInfo.Add(new string[] { "504", "22", "EXTEN. BURNS OR FULL THICKNESS BURN W/MV 96+HRS W/SKIN GFT", "11.2524", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "505", "22", "EXTEN. BURNS OR FULL THICKNESS BURN W/MV 96+HRS W/O SKIN GFT", "2.633", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "506", "22", "FULL THICKNESS BURN W SKIN GRAFT OR INHAL INJ W CC OR SIG TRAUMA", "3.7856", "false", "true", "", "0" });
           // Row 507 links to row 506 with [7] 3.7919, 0.0063 above the target's 3.7856, the
           // largest positive gap among the linked pairs.
           arrFieldsInfo.Add(new string[] { "507", "22", "FULL THICKNESS BURN W SKIN GRFT OR INHAL INJ W/O CC OR SIG TRAUMA", "1.9328", "false", "true", "506", "3.7919" });
           arrFieldsInfo.Add(new string[] { "508", "22", "FULL THICKNESS BURN W/O SKIN GRFT OR INHAL INJ W CC OR SIG TRAUMA", "1.4157", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "509", "22", "FULL THICKNESS BURN W/O SKIN GRFT OR INH INJ W/O CC OR SIG TRAUMA", "0.8347", "true", "false", "508", "1.4169" });
           arrFieldsInfo.Add(new string[] { "510", "22", "NON-EXTENSIVE BURNS W CC OR SIGNIFICANT TRAUMA", "1.2477", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "511", "22", "NON-EXTENSIVE BURNS W/O CC OR SIGNIFICANT TRAUMA", "0.6819", "true", "false", "510", "1.2468" });
           arrFieldsInfo.Add(new string[] { "512", "99999", "SIMULTANEOUS PANCREAS/KIDNEY TRANSPLANT", "6.2588", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "513", "99999", "PANCREAS TRANSPLANT", "3.9771", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "514", "05", "NO LONGER VALID", "0", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "515", "05", "CARDIAC DEFIBRILLATOR IMPLANT W/O CARDIAC CATH", "5.2293", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "516", "05", "NO LONGER VALID", "0", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "517", "05", "NO LONGER VALID", "0", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "518", "05", "PERC CARDIO PROC W/O CORONARY ARTERY STENT OR AMI", "1.6388", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "519", "08", "CERVICAL SPINAL FUSION W CC", "2.5439", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "520", "08", "CERVICAL SPINAL FUSION W/O CC", "1.7569", "false", "true", "519", "2.5421" });
           arrFieldsInfo.Add(new string[] { "521", "20", "ALCOHOL/DRUG ABUSE OR DEPENDENCE W CC", "0.7338", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "522", "20", "ALC/DRUG ABUSE OR DEPEND W REHABILITATION THERAPY W/O CC", "0.5993", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "523", "20", "ALC/DRUG ABUSE OR DEPEND W/O REHABILITATION THERAPY W/O CC", "0.4196", "true", "false", "", "0" });
           arrFieldsInfo.Add(new string[] { "524", "01", "TRANSIENT ISCHEMIA", "0.7373", "true", "false", "", "0" });
           // Row 525 has weight 12.2268, among the highest in the table. Rows 526 and 527 right
           // after it are retired, so high-weight live rows and placeholders sit side by side.
           arrFieldsInfo.Add(new string[] { "525", "05", "OTHER HEART ASSIST SYSTEM IMPLANT", "12.2268", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "526", "05", "NO LONGER VALID", "0", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "527", "05", "NO LONGER VALID", "0", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "528", "01", "INTRACRANIAL VASCULAR PROC W PDX HEMORRHAGE", "7.0626", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "529", "01", "VENTRICULAR SHUNT PROCEDURES W CC", "2.1737", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "530", "01", "VENTRICULAR SHUNT PROCEDURES W/O CC", "1.2186", "false", "true", "529", "2.1665" });
           arrFieldsInfo.Add(new string[] { "531", "01", "SPINAL PROCEDURES W CC", "3.1169", "false", "true", "", "0" });
           // Row 532 links to row 531 with [7] 3.1057, 0.0112 below the target weight 3.1169, the
           // widest gap between [7] and its target among the linked rows.
           arrFieldsInfo.Add(new string[] { "532", "01", "SPINAL PROCEDURES W/O CC", "1.4577", "false", "true", "531", "3.1057" });
           arrFieldsInfo.Add(new string[] { "533", "01", "EXTRACRANIAL PROCEDURES W CC", "1.5463", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "534", "01", "EXTRACRANIAL PROCEDURES W/O CC", "0.9926", "false", "true", "533", "1.5468" });
           arrFieldsInfo.Add(new string[] { "535", "05", "CARDIAC DEFIB IMPLANT W CARDIAC CATH W AMI/HF/SHOCK", "7.3741", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "536", "05", "CARDIAC DEFIB IMPLANT W CARDIAC CATH W/O AMI/HF/SHOCK", "6.6043", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "537", "08", "LOCAL EXCIS & REMOV OF INT FIX DEV EXCEPT HIP & FEMUR W CC", "1.836", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "538", "08", "LOCAL EXCIS & REMOV OF INT FIX DEV EXCEPT HIP & FEMUR W/O CC", "1.0282", "false", "true", "537", "1.8351" });
           arrFieldsInfo.Add(new string[] { "539", "17", "LYMPHOMA & LEUKEMIA W MAJOR OR PROCEDURE W CC", "3.1907", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "540", "17", "LYMPHOMA & LEUKEMIA W MAJOR OR PROCEDURE W/O CC", "1.1759", "false", "true", "539", "3.1863" });
           // Row 541 has weight 19.2551, the largest in the table, so weights here range from 0 to
           // 19.2551. Code that stores weights in a fixed-point field must allow at least two
           // integer digits and four decimals.
           arrFieldsInfo.Add(new string[] { "541", "99999", "ECMO OR TRACH W MV 96+HRS OR PDX EXC FACE, MOUTH & NECK W MAJ O.R.", "19.2551", "false", "true", "", "0" });
           // Later descriptions grow longer; row 568 below reaches 76 characters. Any fixed-width
           // column sized from the early rows may be too short for these.
           arrFieldsInfo.Add(new string[] { "542", "99999", "TRACH W MV 96+HRS OR PDX EXC FACE, MOUTH & NECK W/O MAJ O.R.", "11.644", "false", "true", "", "0" });
           arrFieldsInfo.Add(new string[] { "543", "01", "CRANIOTOMY W MOJOR DEVICE IMPLANT OR ACUTE COMPLEX CNS PRINCIPAL DIAGNOSIS", "4.3557", "false", "true", "", "0" });
           // From row 544 onward [7] is written "0.0000" rather than "0". Both parse to the same
           // number, but a text comparison against "0" would treat these rows as non-zero.
           arrFieldsInfo.Add(new string[] { "544", "08", "MAJOR JOINT REPLACEMENT OR REATTACHMENT OF LOWER EXTREMITY", "1.9878", "false", "true", "", "0.0000" });
            arrFieldsInfo.Add(new string[] { "545", "08", "REVISION OF HIP OR KNEE REPLACEMENT", "2.5337", "false", "true", "", "0.0000" });
           arrFieldsInfo.Add(new string[] { "546", "08", "SPINAL FUSION EXC CERV WITH CURVATURE OF THE SPINE OR MALIG", "5.3812", "false", "true", "", "0.0000" });
           // Weights from here keep trailing zeros ("6.1390", "4.6440"), unlike the earlier rows.
           // Parsing gives the same values, so only code that compares weight text directly needs
           // to allow for both forms.
           arrFieldsInfo.Add(new string[] { "547", "05", "CORONARY BYPASS W CARDIAC CATH W MAJOR CV DX", "6.1390", "false", "true", "", "0.0000" });
           arrFieldsInfo.Add(new string[] { "548", "05", "CORONARY BYPASS W CARDIAC CATH W/O MAJOR CV DX", "4.6440", "false", "true", "", "0.0000" });
           arrFieldsInfo.Add(new string[] { "549", "05", "CORONARY BYPASS W/O CARDIAC CATH W MAJOR CV DX", "5.0246", "false", "true", "", "0.0000" });
           arrFieldsInfo.Add(new string[] { "550", "05", "CORONARY BYPASS W/O CARDIAC CATH W/O MAJOR CV DX", "3.5904", "false", "true", "", "0.0000" });
           arrFieldsInfo.Add(new string[] { "551", "05", "PERMANENT CARDIAC PACEMAKER IMPL W MAJ CV DX OR AICD LEAD OR GNRTR", "3.0364", "false", "true", "", "0.0000" });
           arrFieldsInfo.Add(new string[] { "552", "05", "OTHER PERMANENT CARDIAC PACEMAKER IMPLANT W/O MAJOR CV DX", "2.0860", "false", "true", "", "0.0000" });
           arrFieldsInfo.Add(new string[] { "553", "05", "OTHER VASCULAR PROCEDURES W CC W MAJOR CV DX", "3.0124", "false", "true", "", "0.0000" });
           arrFieldsInfo.Add(new string[] { "554", "05", "OTHER VASCULAR PROCEDURES W CC W/O MAJOR CV DX", "2.0773", "false", "true", "", "0.0000" });
           arrFieldsInfo.Add(new string[] { "555", "05", "PERCUTANEOUS CARDIOVASCULAR PROC W MAJOR CV DX", "2.3066", "false", "true", "", "0.0000" });
           arrFieldsInfo.Add(new string[] { "556", "05", "PERCUTANEOUS CARDIOVASC PROC W NON-DRUG-ELUTING STENT W/O MAJ CV DX", "1.7747", "false", "true", "", "0.0000" });
           arrFieldsInfo.Add(new string[] { "557", "05", "PERCUTANEOUS CARDIOVASCULAR PROC W DRUG-ELUTING STENT W MAJOR CV DX", "2.7616", "false", "true", "", "0.0000" });
           arrFieldsInfo.Add(new string[] { "558", "05", "PERCUTANEOUS CARDIOVASCULAR PROC W DRUG-ELUTING STENT W/O MAJ CV DX", "2.0814", "false", "true", "", "0.0000" });
           // Rows 559 to 566 are "true"/"false" and spread across codes "01", "04" and "06". Row
           // 559 is the last row here to carry code "01" among its live rows.
           arrFieldsInfo.Add(new string[] { "559", "01", "ACUTE ISCHEMIC STROKE WITH USE OF THROMBOLYTIC AGENT", "2.2524", "true", "false", "", "0.0000" });
           arrFieldsInfo.Add(new string[] { "560", "01", "BACTERIAL & TUBERCULOUS INFECTIONS OF NERVOUS SYSTEM", "2.9066", "true", "false", "", "0.0000" });
           arrFieldsInfo.Add(new string[] { "561", "01", "NON-BACTERIAL INFECTIONS OF NERVOUS SYSTEM EXCEPT VIRAL MENINGITIS", "2.2187", "true", "false", "", "0.0000" });
           arrFieldsInfo.Add(new string[] { "562", "01", "SEIZURE AGE > 17 W CC", "1.0586", "true", "false", "", "0.0000" });
           // Row 563 links to row 562 with [7] 1.0582, 0.0004 below the target's 1.0586; both
           // values are written with four decimals in this part.
           arrFieldsInfo.Add(new string[] { "563", "01", "SEIZURE AGE > 17 W/O CC", "0.6440", "true", "false", "562", "1.0582" });
           arrFieldsInfo.Add(new string[] { "564", "01", "HEADACHES AGE >17", "0.6931", "true", "false", "", "0.0000" });
           arrFieldsInfo.Add(new string[] { "565", "04", "RESPIRATORY SYSTEM DIAGNOSIS WITH VENTILATOR SUPPORT 96+ HOURS", "5.2430", "true", "false", "", "0.0000" });
           arrFieldsInfo.Add(new string[] { "566", "06", "RESPIRATORY SYSTEM DIAGNOSIS WITH VENTILATOR SUPPORT < 96 HOURS", "2.3355", "true", "false", "", "0.0000" });
           arrFieldsInfo.Add(new string[] { "567", "06", "STOMACH, ESOPHAGEAL & DUODENAL PROC AGE > 17 W CC W MAJOR GI DX", "5.2210", "false", "true", "", "0.0000" });
           // Row 568 links to row 567 with [7] 5.2173, 0.0037 below the target weight 5.2210. The
           // target's text keeps its trailing zero, while the earlier rows would have written it
           // as 5.221.
           arrFieldsInfo.Add(new string[] { "568", "06", "STOMACH, ESOPHAGEAL & DUODENAL PROCEDURES PROC AGE > 17 W CC W/O MAJOR GI DX", "3.3666", "false", "true", "567", "5.2173" });
           arrFieldsInfo.Add(new string[] { "569", "06", "MAJOR SMALL & LARGE BOWEL PROCEDURES W CC W MAJOR GI DX", "4.3427", "false", "true", "", "0.0000" });
           // Row 570 links to row 569 with [7] 4.3425, 0.0002 below the target's 4.3427. These
           // pairs differ in "W/O MAJOR GI DX" against "W MAJOR GI DX", not in "CC".
           arrFieldsInfo.Add(new string[] { "570", "06", "MAJOR SMALL & LARGE BOWEL PROCEDURES W CC W/O MAJOR GI DX", "2.6997", "false", "true", "569", "4.3425" });
           arrFieldsInfo.Add(new string[] { "571", "06", "MAJOR ESOPHAGEAL DISORDERS", "1.1109", "true", "false", "", "0.0000" });
           arrFieldsInfo.Add(new string[] { "572", "08", "MAJOR GASTROINTESTINAL DISORDERS AND PERITONEAL INFECTIONS", "1.3378", "true", "false", "", "0.0000" });
           arrFieldsInfo.Add(new string[] { "573", "11", "MAJOR BLADDER PROCEDURES", "3.3489", "false", "true", "", "0.0000" });
           arrFieldsInfo.Add(new string[] { "574", "16", "MAJOR HEMATOLOGIC/IMMUNOLOGIC DIAG EXC SICKLE CELL CRISIS & COAGUL", "1.2703", "true", "false", "", "0.0000" });
           // The description keeps double spaces ("HOURS  AGE  >17"), and row 576 has one as well.
           // A lookup by exact description must include them, or the text must be normalised on
           // both sides before comparing.
           arrFieldsInfo.Add(new string[] { "575", "18", "SEPTICEMIA W MV96+ HOURS  AGE  >17", "5.9714", "true", "false", "", "0.0000" });
           arrFieldsInfo.Add(new string[] { "576", "18", "SEPTICEMIA W/O MV96+ HOURS AGE  >17", "1.5996", "true", "false", "", "0.0000" });
           arrFieldsInfo.Add(new string[] { "577", "01", "CAROTID ARTERY STENT PROCEDURE", "1.7859", "false", "true", "", "0.0000" });
           arrFieldsInfo.Add(new string[] { "578", "18", "INFECTIOUS & PARASITIC DISEASES W OR PROCEDURE", "4.8650", "false", "true", "", "0.0000" });
           // This is the last row, number 579, which sits at position 578 of the list.
           arrFieldsInfo.Add(new string[] { "579", "18", "POSTOPERATIVE OR POST-TRAUMATIC INFECTIONS W OR PROCEDURE", "2.8408", "false", "true", "", "0.0000" });
           // The list is returned as built, neither read-only nor sorted, so its order is the
           // insertion order above. A lookup by row number can index directly at number minus one,
           // while a lookup by code, flag or description has to scan all 579 rows.
           return arrFieldsInfo;
       }
    }
}
