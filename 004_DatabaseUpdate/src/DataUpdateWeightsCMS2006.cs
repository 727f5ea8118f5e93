/*
 * Builds an in-memory lookup table and hands it back as an untyped ArrayList whose elements are
 * five-element string arrays: a numeric code, an upper-case description, a weight with four
 * decimals, an optional code of another row, and a second decimal that is "0" whenever that
 * optional code is empty. Codes run from "1" to "559" without gaps, in ascending order, so the row
 * for code n sits at index n - 1. Nothing is cached or shared between calls, so every call
 * rebuilds the whole table and callers may modify what they get. All values stay strings, so
 * callers must parse codes and weights themselves.
 */
using System.Collections;
namespace DatabaseUpdate
{
	/// <summary>
	/// Summary description for DataUpdateWeightsCMS2006.
	/// </summary>
	public class DataUpdateWeightsCMS2006
	{										
	/// <summary>
	/// Static and parameterless, so it can be called without an instance and needs no setup first.
	/// Because ArrayList holds object, each element must be cast back to string[] before use, and
	/// each array has exactly five entries, indexed 0 to 4. A caller holding code "8" looks at
	/// index 8 - 1 = 7. The zero-weight rows keep every later row at its expected position, so
	/// callers can rely on positional lookup without searching.
	/// </summary>
	public static ArrayList GetCMS2006UpdatedWeights()
	{
				// The capacity of 559 matches the 559 Add calls that follow, so the backing array
				// is never resized while the table is built. If rows are appended later and this
				// number is not raised, ArrayList still grows on its own; the only cost is one
				// reallocation. The number has no effect on Count, which comes only from the Add
				// calls.
				ArrayList weights = new ArrayList(559);

				// This first row shows the common shape: code "1", a description, weight "3.4347",
				// an empty fourth field and "0" as the fifth. Because every value is a string, a
				// caller that sorts rows by the code text gets "10" before "2", so ordering or
				// range checks on codes need int parsing first. The list already arrives sorted by
				// numeric code, so most callers need no sort.
				weights.Add(new string[] {"1", "CRANIOTOMY AGE >17 W CC", "3.4347", "", "0"});
				// This is the first row with the fourth field set. "1" names the row just above,
				// which sits at index 1 - 1 = 0, and in every row where this field is set it names
				// the code one lower. The fifth value, 3.3344, is not the same as that row's own
				// weight of 3.4347, so it cannot be replaced by a lookup through the link.
				weights.Add(new string[] {"2", "CRANIOTOMY AGE >17 W/O CC","1.9587","1","3.3344"});
				// The third row of this age-split group has no link, even though its description
				// continues the same base text. Only the row directly after a linked-to row
				// carries a reference, so a group of three is not tied together as a whole. Code
				// that walks from one row to another must start from the linked row, not from this
				// one.
				weights.Add(new string[] {"3", "CRANIOTOMY AGE 0-17","1.9860","","0"});
				// The weight here is "0.0000" and the description is shared by many other rows.
				// Description text is therefore not a unique key, while the code in the first
				// field is unique across the whole table. A dictionary built on descriptions would
				// collide on the second of these rows, which comes next.
				weights.Add(new string[] {"4", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"5", "NO LONGER VALID", "0.0000", "", "0"});
				// Weights in the third field are written with exactly four digits after the point.
				// The fifth field does not follow that rule, as the next rows show, so code that
				// compares the two as strings, or cuts them to a fixed width, will see differences
				// that vanish once both are parsed as numbers.
				weights.Add(new string[] {"6", "CARPAL TUNNEL RELEASE","0.7878","","0"});
				weights.Add(new string[] {"7", "PERIPH & CRANIAL NERVE & OTHER NERV SYST PROC W CC","2.6978","","0"});
				// Worked lookup: code "8" gives index 7, and this row's fourth field "7" then
				// gives index 6, the row above, whose weight is "2.6978". The fifth value here is
				// "2.657", with three decimals, and it differs from 2.6978, so the two numbers
				// held for this pair cannot stand in for each other.
				weights.Add(new string[] {"8", "PERIPH & CRANIAL NERVE & OTHER NERV SYST PROC W/O CC","1.5635","7","2.657"});
				weights.Add(new string[] {"9", "SPINAL DISORDERS & INJURIES","1.4045","","0"});
				weights.Add(new string[] {"10", "NERVOUS SYSTEM NEOPLASMS W CC","1.2222","","0"});
				// Link targets are never linked themselves: this row points to code 10, whose
				// fourth field is empty. So following a link ends after one step, and a loop that
				// chases links until the field is empty stops at once. No shown row links to a row
				// with a higher code.
				weights.Add(new string[] {"11", "NERVOUS SYSTEM NEOPLASMS W/O CC","0.8736","10","1.2241"});
				weights.Add(new string[] {"12", "DEGENERATIVE NERVOUS SYSTEM DISORDERS","0.8998","","0"});
				weights.Add(new string[] {"13", "MULTIPLE SCLEROSIS & CEREBELLAR ATAXIA","0.8575","","0"});
				weights.Add(new string[] {"14", "INTRACRANIAL HEMORRHAGE OR CEREBRAL INFARCTION","1.2456","","0"});
				weights.Add(new string[] {"15", "NONSPECIFIC CVA & PRECEREBRAL OCCLUSION W/O INFARCT","0.9421","","0"});
				weights.Add(new string[] {"16", "NONSPECIFIC CEREBROVASCULAR DISORDERS W CC","1.3351","","0"});
				weights.Add(new string[] {"17", "NONSPECIFIC CEREBROVASCULAR DISORDERS W/O CC","0.7229","16","1.2454"});
				weights.Add(new string[] {"18", "CRANIAL & PERIPHERAL NERVE DISORDERS W CC","0.9903","","0"});
				weights.Add(new string[] {"19", "CRANIAL & PERIPHERAL NERVE DISORDERS W/O CC","0.7077","18","0.9919"});
				weights.Add(new string[] {"20", "NERVOUS SYSTEM INFECTION EXCEPT VIRAL MENINGITIS","2.7865","","0"});
				weights.Add(new string[] {"21", "VIRAL MENINGITIS","1.4451","","0"});
				weights.Add(new string[] {"22", "HYPERTENSIVE ENCEPHALOPATHY","1.1304","","0"});
				weights.Add(new string[] {"23", "NONTRAUMATIC STUPOR & COMA","0.7712","","0"});
				weights.Add(new string[] {"24", "SEIZURE & HEADACHE AGE >17 W CC","0.9970","","0"});
				// Here the fifth value "1.013" is larger than the linked weight 0.9970 of code 24,
				// while code 2 had a smaller fifth value than its target. No ordering between the
				// two numbers holds across the table, so code must not assume one always exceeds
				// the other.
				weights.Add(new string[] {"25", "SEIZURE & HEADACHE AGE >17 W/O CC","0.6180","24","1.013"});
				weights.Add(new string[] {"26", "SEIZURE & HEADACHE AGE 0-17","1.8191","","0"});
				weights.Add(new string[] {"27", "TRAUMATIC STUPOR & COMA, COMA >1 HR","1.3531","","0"});
				weights.Add(new string[] {"28", "TRAUMATIC STUPOR & COMA, COMA <1 HR AGE >17 W CC","1.3353","","0"});
				weights.Add(new string[] {"29", "TRAUMATIC STUPOR & COMA, COMA <1 HR AGE >17 W/O CC","0.7212","28","1.3254"});
				// Weights do not rise or fall with the code: this row has 0.3359, below the 0.7212
				// and 1.3353 of the two rows above it. A search that assumes sorted weights, such
				// as a binary search on the third field, would give wrong answers; searches by
				// code can use the index directly.
				weights.Add(new string[] {"30", "TRAUMATIC STUPOR & COMA, COMA <1 HR AGE 0-17","0.3359","","0"});
				weights.Add(new string[] {"31", "CONCUSSION AGE >17 W CC","0.9567","","0"});
				weights.Add(new string[] {"32", "CONCUSSION AGE >17 W/O CC","0.6194","31","0.9385"});
				weights.Add(new string[] {"33", "CONCUSSION AGE 0-17","0.2109","","0"});
				weights.Add(new string[] {"34", "OTHER DISORDERS OF NERVOUS SYSTEM W CC","1.0062","","0"});
				weights.Add(new string[] {"35", "OTHER DISORDERS OF NERVOUS SYSTEM W/O CC","0.6241","34","0.9827"});
				weights.Add(new string[] {"36", "RETINAL PROCEDURES","0.7288","","0"});
				weights.Add(new string[] {"37", "ORBITAL PROCEDURES","1.1858","","0"});
				weights.Add(new string[] {"38", "PRIMARY IRIS PROCEDURES","0.6975","","0"});
				weights.Add(new string[] {"39", "LENS PROCEDURES WITH OR WITHOUT VITRECTOMY","0.7108","","0"});
				weights.Add(new string[] {"40", "EXTRAOCULAR PROCEDURES EXCEPT ORBIT AGE >17","0.9627","","0"});
				weights.Add(new string[] {"41", "EXTRAOCULAR PROCEDURES EXCEPT ORBIT AGE 0-17","0.3419","","0"});
				weights.Add(new string[] {"42", "INTRAOCULAR PROCEDURES EXCEPT RETINA, IRIS & LENS","0.7852","","0"});
				weights.Add(new string[] {"43", "HYPHEMA","0.6141","","0"});
				weights.Add(new string[] {"44", "ACUTE MAJOR EYE INFECTIONS","0.6874","","0"});
				weights.Add(new string[] {"45", "NEUROLOGICAL EYE DISORDERS","0.7474","","0"});
				weights.Add(new string[] {"46", "OTHER DISORDERS OF THE EYE AGE >17 W CC","0.7524","","0"});
				weights.Add(new string[] {"47", "OTHER DISORDERS OF THE EYE AGE >17 W/O CC","0.5203","46","0.7758"});
				weights.Add(new string[] {"48", "OTHER DISORDERS OF THE EYE AGE 0-17","0.3012","","0"});
				weights.Add(new string[] {"49", "MAJOR HEAD & NECK PROCEDURES","1.6361","","0"});
				weights.Add(new string[] {"50", "SIALOADENECTOMY","0.8690","","0"});
				weights.Add(new string[] {"51", "SALIVARY GLAND PROCEDURES EXCEPT SIALOADENECTOMY","0.8809","","0"});
				weights.Add(new string[] {"52", "CLEFT LIP & PALATE REPAIR","0.8348","","0"});
				weights.Add(new string[] {"53", "SINUS & MASTOID PROCEDURES AGE >17","1.3269","","0"});
				weights.Add(new string[] {"54", "SINUS & MASTOID PROCEDURES AGE 0-17","0.4882","","0"});
				weights.Add(new string[] {"55", "MISCELLANEOUS EAR, NOSE, MOUTH & THROAT PROCEDURES","0.9597","","0"});
				weights.Add(new string[] {"56", "RHINOPLASTY","0.8711","","0"});
				// Descriptions contain commas, ampersands, slashes and periods, as in this row.
				// Any step that writes rows out as comma-separated text has to quote the
				// description, or the five fields split into more than five. The codes and numbers
				// contain no commas, so only the description needs this care.
				weights.Add(new string[] {"57", "T&A PROC, EXCEPT TONSILLECTOMY &/OR ADENOIDECTOMY ONLY, AGE >17","1.0428","","0"});
				weights.Add(new string[] {"58", "T&A PROC, EXCEPT TONSILLECTOMY &/OR ADENOIDECTOMY ONLY, AGE 0-17","0.2772","","0"});
				weights.Add(new string[] {"59", "TONSILLECTOMY &/OR ADENOIDECTOMY ONLY, AGE >17","0.8082","","0"});
				weights.Add(new string[] {"60", "TONSILLECTOMY &/OR ADENOIDECTOMY ONLY, AGE 0-17","0.2110","","0"});
				weights.Add(new string[] {"61", "MYRINGOTOMY W TUBE INSERTION AGE >17","1.2867","","0"});
				weights.Add(new string[] {"62", "MYRINGOTOMY W TUBE INSERTION AGE 0-17","0.2989","","0"});
				weights.Add(new string[] {"63", "OTHER EAR, NOSE, MOUTH & THROAT O.R. PROCEDURES","1.3983","","0"});
				weights.Add(new string[] {"64", "EAR, NOSE, MOUTH & THROAT MALIGNANCY","1.1663","","0"});
				weights.Add(new string[] {"65", "DYSEQUILIBRIUM","0.5991","","0"});
				weights.Add(new string[] {"66", "EPISTAXIS","0.5958","","0"});
				weights.Add(new string[] {"67", "EPIGLOTTITIS","0.7725","","0"});
				weights.Add(new string[] {"68", "OTITIS MEDIA & URI AGE >17 W CC","0.6611","","0"});
				weights.Add(new string[] {"69", "OTITIS MEDIA & URI AGE >17 W/O CC","0.4850","68","0.6655"});
				weights.Add(new string[] {"70", "OTITIS MEDIA & URI AGE 0-17","0.4210","","0"});
				weights.Add(new string[] {"71", "LARYNGOTRACHEITIS","0.7524","","0"});
				weights.Add(new string[] {"72", "NASAL TRAUMA & DEFORMITY","0.7449","","0"});
				weights.Add(new string[] {"73", "OTHER EAR, NOSE, MOUTH & THROAT DIAGNOSES AGE >17","0.8527","","0"});
				weights.Add(new string[] {"74", "OTHER EAR, NOSE, MOUTH & THROAT DIAGNOSES AGE 0-17","0.3398","","0"});
				weights.Add(new string[] {"75", "MAJOR CHEST PROCEDURES","3.0732","","0"});
				weights.Add(new string[] {"76", "OTHER RESP SYSTEM O.R. PROCEDURES W CC","2.8830","","0"});
				// A "W/O CC" row pointing at the "W CC" row just above it is the most frequent
				// linked pattern in the table, as here with code 76. Its fifth value "2.824" has
				// three decimals and still differs from the linked weight of 2.8830.
				weights.Add(new string[] {"77", "OTHER RESP SYSTEM O.R. PROCEDURES W/O CC","1.1857","76","2.824"});
				weights.Add(new string[] {"78", "PULMONARY EMBOLISM","1.2427","","0"});
				weights.Add(new string[] {"79", "RESPIRATORY INFECTIONS & INFLAMMATIONS AGE >17 W CC","1.6238","","0"});
				weights.Add(new string[] {"80", "RESPIRATORY INFECTIONS & INFLAMMATIONS AGE >17 W/O CC","0.8947","79","1.5872"});
				weights.Add(new string[] {"81", "RESPIRATORY INFECTIONS & INFLAMMATIONS AGE 0-17","1.5383","","0"});
				weights.Add(new string[] {"82", "RESPIRATORY NEOPLASMS","1.3936","","0"});
				weights.Add(new string[] {"83", "MAJOR CHEST TRAUMA W CC","0.9828","","0"});
				weights.Add(new string[] {"84", "MAJOR CHEST TRAUMA W/O CC","0.5799","83","0.9806"});
				weights.Add(new string[] {"85", "PLEURAL EFFUSION W CC","1.2405","","0"});
				weights.Add(new string[] {"86", "PLEURAL EFFUSION W/O CC","0.6974","85","1.2309"});
				weights.Add(new string[] {"87", "PULMONARY EDEMA & RESPIRATORY FAILURE","1.3654","","0"});
				weights.Add(new string[] {"88", "CHRONIC OBSTRUCTIVE PULMONARY DISEASE","0.8778","","0"});
				weights.Add(new string[] {"89", "SIMPLE PNEUMONIA & PLEURISY AGE >17 W CC","1.0320","","0"});
				weights.Add(new string[] {"90", "SIMPLE PNEUMONIA & PLEURISY AGE >17 W/O CC","0.6104","89","1.0479"});
				weights.Add(new string[] {"91", "SIMPLE PNEUMONIA & PLEURISY AGE 0-17","0.8124","","0"});
				weights.Add(new string[] {"92", "INTERSTITIAL LUNG DISEASE W CC","1.1853","","0"});
				weights.Add(new string[] {"93", "INTERSTITIAL LUNG DISEASE W/O CC","0.7150","92","1.193"});
				weights.Add(new string[] {"94", "PNEUMOTHORAX W CC","1.1354","","0"});
				weights.Add(new string[] {"95", "PNEUMOTHORAX W/O CC","0.6035","94","1.1476"});
				weights.Add(new string[] {"96", "BRONCHITIS & ASTHMA AGE >17 W CC","0.7303","","0"});
				weights.Add(new string[] {"97", "BRONCHITIS & ASTHMA AGE >17 W/O CC","0.5364","96","0.7439"});
				weights.Add(new string[] {"98", "BRONCHITIS & ASTHMA AGE 0-17","0.5560","","0"});
				weights.Add(new string[] {"99", "RESPIRATORY SIGNS & SYMPTOMS W CC","0.7094","","0"});
				weights.Add(new string[] {"100", "RESPIRATORY SIGNS & SYMPTOMS W/O CC","0.5382","99","0.7178"});
				weights.Add(new string[] {"101", "OTHER RESPIRATORY SYSTEM DIAGNOSES W CC","0.8733","","0"});
				weights.Add(new string[] {"102", "OTHER RESPIRATORY SYSTEM DIAGNOSES W/O CC","0.5402","101","0.8711"});
				// This weight has two digits before the point, "18.5617", so weights differ in
				// string length: six characters for most rows, seven here. Any fixed-width slicing
				// of the text would cut this value wrongly. The weights use "." as the decimal
				// separator, so parsing under a culture with a different separator gives other
				// numbers or fails.
				weights.Add(new string[] {"103", "HEART TRANSPLANT OR IMPLANT OF HEART ASSIST SYSTEM","18.5617","", "0"});
				weights.Add(new string[] {"104", "CARDIAC VALVE & OTH MAJOR CARDIOTHORACIC PROC W CARD CATH","8.2201","","0"});
				weights.Add(new string[] {"105", "CARDIAC VALVE & OTH MAJOR CARDIOTHORACIC PROC W/O CARD CATH","6.0192","","0"});
				weights.Add(new string[] {"106", "CORONARY BYPASS W PTCA","7.0346","","0"});
				// Zero-weight rows sit in the middle of otherwise valid runs, as with codes 107,
				// 109 and 112 around this point. Code that totals or averages the third field over
				// all rows will count these zeros unless it leaves out rows whose weight parses to
				// zero.
				weights.Add(new string[] {"107", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"108", "OTHER CARDIOTHORACIC PROCEDURES","5.8789","","0"});
				weights.Add(new string[] {"109", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"110", "MAJOR CARDIOVASCULAR PROCEDURES W CC","3.8417","","0"});
				weights.Add(new string[] {"111", "MAJOR CARDIOVASCULAR PROCEDURES W/O CC","2.4840","110","3.9587"});
				weights.Add(new string[] {"112", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"113", "AMPUTATION FOR CIRC SYSTEM DISORDERS EXCEPT UPPER LIMB & TOE","3.1682","","0"});
				weights.Add(new string[] {"114", "UPPER LIMB & TOE AMPUTATION FOR CIRC SYSTEM DISORDERS","1.7354","","0"});
				weights.Add(new string[] {"115", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"116", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"117", "CARDIAC PACEMAKER REVISION EXCEPT DEVICE REPLACEMENT","1.3223","","0"});
				weights.Add(new string[] {"118", "CARDIAC PACEMAKER DEVICE REPLACEMENT","1.6380","","0"});
				weights.Add(new string[] {"119", "VEIN LIGATION & STRIPPING","1.3456","","0"});
				weights.Add(new string[] {"120", "OTHER CIRCULATORY SYSTEM O.R. PROCEDURES","2.3853","","0"});
				weights.Add(new string[] {"121", "CIRCULATORY DISORDERS W AMI & MAJOR COMP, DISCHARGED ALIVE","1.6136","","0"});
				// This row links to code 121 although its description says "W/O MAJOR COMP" rather
				// than "W/O CC", so a link does not depend on the CC wording. The fifth value
				// "1.62" has only two decimals and is above the linked weight of 1.6136.
				weights.Add(new string[] {"122", "CIRCULATORY DISORDERS W AMI W/O MAJOR COMP, DISCHARGED ALIVE","0.9847","121","1.62"});
				weights.Add(new string[] {"123", "CIRCULATORY DISORDERS W AMI, EXPIRED","1.5407","","0"});
				weights.Add(new string[] {"124", "CIRCULATORY DISORDERS EXCEPT AMI, W CARD CATH & COMPLEX DIAG","1.4425","","0"});
				// Another pair where the text differs from the CC pattern: "W/O COMPLEX DIAG"
				// links to the "& COMPLEX DIAG" row above, code 124 with weight 1.4425, and
				// carries 1.4564 as its fifth value. Only the fourth field, not the wording, says
				// which rows are paired.
				weights.Add(new string[] {"125", "CIRCULATORY DISORDERS EXCEPT AMI, W CARD CATH W/O COMPLEX DIAG","1.0948","124","1.4564"});
				weights.Add(new string[] {"126", "ACUTE & SUBACUTE ENDOCARDITIS","2.7440","","0"});
				weights.Add(new string[] {"127", "HEART FAILURE & SHOCK","1.0345","","0"});
				weights.Add(new string[] {"128", "DEEP VEIN THROMBOPHLEBITIS","0.6949","","0"});
				weights.Add(new string[] {"129", "CARDIAC ARREST, UNEXPLAINED","1.0404","","0"});
				weights.Add(new string[] {"130", "PERIPHERAL VASCULAR DISORDERS W CC","0.9425","","0"});
				weights.Add(new string[] {"131", "PERIPHERAL VASCULAR DISORDERS W/O CC","0.5566","130","0.9566"});
				weights.Add(new string[] {"132", "ATHEROSCLEROSIS W CC","0.6273","","0"});
				weights.Add(new string[] {"133", "ATHEROSCLEROSIS W/O CC","0.5337","132","0.6428"});
				weights.Add(new string[] {"134", "HYPERTENSION","0.6068","","0"});
				weights.Add(new string[] {"135", "CARDIAC CONGENITAL & VALVULAR DISORDERS AGE >17 W CC","0.8917","","0"});
				weights.Add(new string[] {"136", "CARDIAC CONGENITAL & VALVULAR DISORDERS AGE >17 W/O CC","0.6214","135","0.9264"});
				weights.Add(new string[] {"137", "CARDIAC CONGENITAL & VALVULAR DISORDERS AGE 0-17","0.8288","","0"});
				weights.Add(new string[] {"138", "CARDIAC ARRHYTHMIA & CONDUCTION DISORDERS W CC","0.8287","","0"});
				weights.Add(new string[] {"139", "CARDIAC ARRHYTHMIA & CONDUCTION DISORDERS W/O CC","0.5227","138","0.8413"});
				weights.Add(new string[] {"140", "ANGINA PECTORIS","0.5116","","0"});
				weights.Add(new string[] {"141", "SYNCOPE & COLLAPSE W CC","0.7521","","0"});
				weights.Add(new string[] {"142", "SYNCOPE & COLLAPSE W/O CC","0.5852","141","0.7617"});
				weights.Add(new string[] {"143", "CHEST PAIN","0.5659","","0"});
				weights.Add(new string[] {"144", "OTHER CIRCULATORY SYSTEM DIAGNOSES W CC","1.2761","","0"});
				weights.Add(new string[] {"145", "OTHER CIRCULATORY SYSTEM DIAGNOSES W/O CC","0.5835","144","1.2502"});
				weights.Add(new string[] {"146", "RECTAL RESECTION W CC","2.6621","","0"});
				weights.Add(new string[] {"147", "RECTAL RESECTION W/O CC","1.4781","146","2.6435"});
				weights.Add(new string[] {"148", "MAJOR SMALL & LARGE BOWEL PROCEDURES W CC","3.4479","","0"});
				weights.Add(new string[] {"149", "MAJOR SMALL & LARGE BOWEL PROCEDURES W/O CC","1.4324","148","3.3871"});
				weights.Add(new string[] {"150", "PERITONEAL ADHESIOLYSIS W CC","2.8061","","0"});
				weights.Add(new string[] {"151", "PERITONEAL ADHESIOLYSIS W/O CC","1.2641","150","2.7489"});
				weights.Add(new string[] {"152", "MINOR SMALL & LARGE BOWEL PROCEDURES W CC","1.8783","","0"});
				weights.Add(new string[] {"153", "MINOR SMALL & LARGE BOWEL PROCEDURES W/O CC","1.0821","152","1.8812"});
				weights.Add(new string[] {"154", "STOMACH, ESOPHAGEAL & DUODENAL PROCEDURES AGE >17 W CC","4.0399","","0"});
				weights.Add(new string[] {"155", "STOMACH, ESOPHAGEAL & DUODENAL PROCEDURES AGE >17 W/O CC","1.2889","154","4.0524"});
				weights.Add(new string[] {"156", "STOMACH, ESOPHAGEAL & DUODENAL PROCEDURES AGE 0-17","0.8535","","0"});
				weights.Add(new string[] {"157", "ANAL & STOMAL PROCEDURES W CC","1.3356","","0"});
				weights.Add(new string[] {"158", "ANAL & STOMAL PROCEDURES W/O CC","0.6657","157","1.2914"});
				weights.Add(new string[] {"159", "HERNIA PROCEDURES EXCEPT INGUINAL & FEMORAL AGE >17 W CC","1.4081","","0"});
				weights.Add(new string[] {"160", "HERNIA PROCEDURES EXCEPT INGUINAL & FEMORAL AGE >17 W/O CC","0.8431","159","1.3836"});
				weights.Add(new string[] {"161", "INGUINAL & FEMORAL HERNIA PROCEDURES AGE >17 W CC","1.1931","","0"});
				weights.Add(new string[] {"162", "INGUINAL & FEMORAL HERNIA PROCEDURES AGE >17 W/O CC","0.6785","161","1.1824"});
				weights.Add(new string[] {"163", "HERNIA PROCEDURES AGE 0-17","0.6723","","0"});
				weights.Add(new string[] {"164", "APPENDECTOMY W COMPLICATED PRINCIPAL DIAG W CC","2.2476","","0"});
				weights.Add(new string[] {"165", "APPENDECTOMY W COMPLICATED PRINCIPAL DIAG W/O CC","1.1868","164","2.2921"});
				weights.Add(new string[] {"166", "APPENDECTOMY W/O COMPLICATED PRINCIPAL DIAG W CC","1.4521","","0"});
				weights.Add(new string[] {"167", "APPENDECTOMY W/O COMPLICATED PRINCIPAL DIAG W/O CC","0.8929","166","1.4723"});
				weights.Add(new string[] {"168", "MOUTH PROCEDURES W CC","1.2662","","0"});
				weights.Add(new string[] {"169", "MOUTH PROCEDURES W/O CC","0.7297","168","1.2425"});
				weights.Add(new string[] {"170", "OTHER DIGESTIVE SYSTEM O.R. PROCEDURES W CC","2.9612","","0"});
				weights.Add(new string[] {"171", "OTHER DIGESTIVE SYSTEM O.R. PROCEDURES W/O CC","1.1905","170","2.8628"});
				weights.Add(new string[] {"172", "DIGESTIVE MALIGNANCY W CC","1.4125","","0"});
				weights.Add(new string[] {"173", "DIGESTIVE MALIGNANCY W/O CC","0.7443","172","1.3968"});
				weights.Add(new string[] {"174", "G.I. HEMORRHAGE W CC","1.0060","","0"});
				weights.Add(new string[] {"175", "G.I. HEMORRHAGE W/O CC","0.5646","174","1.0109"});
				weights.Add(new string[] {"176", "COMPLICATED PEPTIC ULCER","1.1246","","0"});
				weights.Add(new string[] {"177", "UNCOMPLICATED PEPTIC ULCER W CC","0.9166","","0"});
				weights.Add(new string[] {"178", "UNCOMPLICATED PEPTIC ULCER W/O CC","0.7013","177","0.9339"});
				weights.Add(new string[] {"179", "INFLAMMATORY BOWEL DISEASE","1.0911","","0"});
				weights.Add(new string[] {"180", "G.I. OBSTRUCTION W CC","0.9784","","0"});
				weights.Add(new string[] {"181", "G.I. OBSTRUCTION W/O CC","0.5614","180","0.9753"});
				weights.Add(new string[] {"182", "ESOPHAGITIS, GASTROENT & MISC DIGEST DISORDERS AGE >17 W CC","0.8413","","0"});
				weights.Add(new string[] {"183", "ESOPHAGITIS, GASTROENT & MISC DIGEST DISORDERS AGE >17 W/O CC","0.5848","182","0.8255"});
				weights.Add(new string[] {"184", "ESOPHAGITIS, GASTROENT & MISC DIGEST DISORDERS AGE 0-17","0.5663","","0"});
				weights.Add(new string[] {"185", "DENTAL & ORAL DIS EXCEPT EXTRACTIONS & RESTORATIONS, AGE >17","0.8702","","0"});
				weights.Add(new string[] {"186", "DENTAL & ORAL DIS EXCEPT EXTRACTIONS & RESTORATIONS, AGE 0-17","0.3253","","0"});
				weights.Add(new string[] {"187", "DENTAL EXTRACTIONS & RESTORATIONS","0.8363","","0"});
				weights.Add(new string[] {"188", "OTHER DIGESTIVE SYSTEM DIAGNOSES AGE >17 W CC","1.1290","","0"});
				weights.Add(new string[] {"189", "OTHER DIGESTIVE SYSTEM DIAGNOSES AGE >17 W/O CC","0.6064","188","1.1137"});
				weights.Add(new string[] {"190", "OTHER DIGESTIVE SYSTEM DIAGNOSES AGE 0-17","0.6179","","0"});
				weights.Add(new string[] {"191", "PANCREAS, LIVER & SHUNT PROCEDURES W CC","3.9680","","0"});
				weights.Add(new string[] {"192", "PANCREAS, LIVER & SHUNT PROCEDURES W/O CC","1.6793","191","4.0497"});
				weights.Add(new string[] {"193", "BILIARY TRACT PROC EXCEPT ONLY CHOLECYST W OR W/O C.D.E. W CC","3.2818","","0"});
				weights.Add(new string[] {"194", "BILIARY TRACT PROC EXCEPT ONLY CHOLECYST W OR W/O C.D.E. W/O CC","1.5748","193","3.4161"});
				weights.Add(new string[] {"195", "CHOLECYSTECTOMY W C.D.E. W CC","3.0530","","0"});
				weights.Add(new string[] {"196", "CHOLECYSTECTOMY W C.D.E. W/O CC","1.6031","195","2.8886"});
				weights.Add(new string[] {"197", "CHOLECYSTECTOMY EXCEPT BY LAPAROSCOPE W/O C.D.E. W CC","2.5425","","0"});
				weights.Add(new string[] {"198", "CHOLECYSTECTOMY EXCEPT BY LAPAROSCOPE W/O C.D.E. W/O CC","1.1604","197","2.5179"});
				weights.Add(new string[] {"199", "HEPATOBILIARY DIAGNOSTIC PROCEDURE FOR MALIGNANCY","2.4073","","0"});
				weights.Add(new string[] {"200", "HEPATOBILIARY DIAGNOSTIC PROCEDURE FOR NON-MALIGNANCY","2.7868","","0"});
				weights.Add(new string[] {"201", "OTHER HEPATOBILIARY OR PANCREAS O.R. PROCEDURES","3.7339","","0"});
				weights.Add(new string[] {"202", "CIRRHOSIS & ALCOHOLIC HEPATITIS","1.3318","","0"});
				weights.Add(new string[] {"203", "MALIGNANCY OF HEPATOBILIARY SYSTEM OR PANCREAS","1.3552","","0"});
				weights.Add(new string[] {"204", "DISORDERS OF PANCREAS EXCEPT MALIGNANCY","1.1249","","0"});
				weights.Add(new string[] {"205", "DISORDERS OF LIVER EXCEPT MALIG,CIRR,ALC HEPA W CC","1.2059","","0"});
				weights.Add(new string[] {"206", "DISORDERS OF LIVER EXCEPT MALIG,CIRR,ALC HEPA W/O CC","0.7292","205","1.2122"});
				weights.Add(new string[] {"207", "DISORDERS OF THE BILIARY TRACT W CC","1.1746","","0"});
				weights.Add(new string[] {"208", "DISORDERS OF THE BILIARY TRACT W/O CC","0.6895","207","1.187"});
				// A zero-weight row breaks the run between the biliary rows and the hip rows.
				// Because positions are fixed, removing such a row would shift every later code
				// down by one index, and every lookup of code n at index n - 1 would then return
				// the row for code n + 1.
				weights.Add(new string[] {"209", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"210", "HIP & FEMUR PROCEDURES EXCEPT MAJOR JOINT AGE >17 W CC","1.9059","","0"});
				weights.Add(new string[] {"211", "HIP & FEMUR PROCEDURES EXCEPT MAJOR JOINT AGE >17 W/O CC","1.2690","210","1.8817"});
				weights.Add(new string[] {"212", "HIP & FEMUR PROCEDURES EXCEPT MAJOR JOINT AGE 0-17","1.2877","","0"});
				weights.Add(new string[] {"213", "AMPUTATION FOR MUSCULOSKELETAL SYSTEM & CONN TISSUE DISORDERS","2.0428","","0"});
				weights.Add(new string[] {"214", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"215", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"216", "BIOPSIES OF MUSCULOSKELETAL SYSTEM & CONNECTIVE TISSUE","1.9131","","0"});
				weights.Add(new string[] {"217", "WND DEBRID & SKN GRFT EXCEPT HAND,FOR MUSCSKELET & CONN TISS DIS","3.0596","","0"});
				weights.Add(new string[] {"218", "LOWER EXTREM & HUMER PROC EXCEPT HIP,FOOT,FEMUR AGE >17 W CC","1.6648","","0"});
				weights.Add(new string[] {"219", "LOWER EXTREM & HUMER PROC EXCEPT HIP,FOOT,FEMUR AGE >17 W/O CC","1.0443","218","1.5762"});
				weights.Add(new string[] {"220", "LOWER EXTREM & HUMER PROC EXCEPT HIP,FOOT,FEMUR AGE 0-17","0.5913","","0"});
				weights.Add(new string[] {"221", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"222", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"223", "MAJOR SHOULDER/ELBOW PROC, OR OTHER UPPER EXTREMITY PROC W CC","1.1164","","0"});
				// The description of this linked row does not repeat the text of the row it points
				// to: "SHOULDER,ELBOW OR FOREARM PROC" against "MAJOR SHOULDER/ELBOW PROC, OR
				// OTHER UPPER EXTREMITY PROC". Pairing rows by matching description text would
				// miss this link, and code 229 below shows the same mismatch.
				weights.Add(new string[] {"224", "SHOULDER,ELBOW OR FOREARM PROC,EXC MAJOR JOINT PROC, W/O CC","0.8185","223","1.0764"});
				weights.Add(new string[] {"225", "FOOT PROCEDURES","1.2251","","0"});
				weights.Add(new string[] {"226", "SOFT TISSUE PROCEDURES W CC","1.5884","","0"});
				weights.Add(new string[] {"227", "SOFT TISSUE PROCEDURES W/O CC","0.8311","226","1.5306"});
				weights.Add(new string[] {"228", "MAJOR THUMB OR JOINT PROC,OR OTH HAND OR WRIST PROC W CC","1.1459","","0"});
				weights.Add(new string[] {"229", "HAND OR WRIST PROC, EXCEPT MAJOR JOINT PROC, W/O CC","0.6976","228","1.1649"});
				weights.Add(new string[] {"230", "LOCAL EXCISION & REMOVAL OF INT FIX DEVICES OF HIP & FEMUR","1.3174","","0"});
				weights.Add(new string[] {"231", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"232", "ARTHROSCOPY","0.9702","","0"});
				weights.Add(new string[] {"233", "OTHER MUSCULOSKELET SYS & CONN TISS O.R. PROC W CC","1.9184","","0"});
				weights.Add(new string[] {"234", "OTHER MUSCULOSKELET SYS & CONN TISS O.R. PROC W/O CC","1.2219","233","1.9542"});
				weights.Add(new string[] {"235", "FRACTURES OF FEMUR","0.7768","","0"});
				weights.Add(new string[] {"236", "FRACTURES OF HIP & PELVIS","0.7407","","0"});
				weights.Add(new string[] {"237", "SPRAINS, STRAINS, & DISLOCATIONS OF HIP, PELVIS & THIGH","0.6090","","0"});
				weights.Add(new string[] {"238", "OSTEOMYELITIS","1.4401","","0"});
				weights.Add(new string[] {"239", "PATHOLOGICAL FRACTURES & MUSCULOSKELETAL & CONN TISS MALIGNANCY","1.0767","","0"});
				weights.Add(new string[] {"240", "CONNECTIVE TISSUE DISORDERS W CC","1.4051","","0"});
				// The fifth value "1.35" keeps only two decimals, against the linked weight
				// "1.4051". Code that checks the fifth field for a four-decimal format would
				// reject this row, while decimal.Parse and double.Parse read it without trouble.
				weights.Add(new string[] {"241", "CONNECTIVE TISSUE DISORDERS W/O CC","0.6629","240","1.35"});
				weights.Add(new string[] {"242", "SEPTIC ARTHRITIS","1.1504","","0"});
				weights.Add(new string[] {"243", "MEDICAL BACK PROBLEMS","0.7658","","0"});
				weights.Add(new string[] {"244", "BONE DISEASES & SPECIFIC ARTHROPATHIES W CC","0.7200","","0"});
				weights.Add(new string[] {"245", "BONE DISEASES & SPECIFIC ARTHROPATHIES W/O CC","0.4583","244","0.7137"});
				weights.Add(new string[] {"246", "NON-SPECIFIC ARTHROPATHIES","0.5932","","0"});
				weights.Add(new string[] {"247", "SIGNS & SYMPTOMS OF MUSCULOSKELETAL SYSTEM & CONN TISSUE","0.5795","","0"});
				weights.Add(new string[] {"248", "TENDONITIS, MYOSITIS & BURSITIS","0.8554","","0"});
				weights.Add(new string[] {"249", "AFTERCARE, MUSCULOSKELETAL SYSTEM & CONNECTIVE TISSUE","0.7095","","0"});
				weights.Add(new string[] {"250", "FX, SPRN, STRN & DISL OF FOREARM, HAND, FOOT AGE >17 W CC","0.6974","","0"});
				weights.Add(new string[] {"251", "FX, SPRN, STRN & DISL OF FOREARM, HAND, FOOT AGE >17 W/O CC","0.4749","250","0.6908"});
				weights.Add(new string[] {"252", "FX, SPRN, STRN & DISL OF FOREARM, HAND, FOOT AGE 0-17","0.2567","","0"});
				weights.Add(new string[] {"253", "FX, SPRN, STRN & DISL OF UPARM,LOWLEG EX FOOT AGE >17 W CC","0.7747","","0"});
				weights.Add(new string[] {"254", "FX, SPRN, STRN & DISL OF UPARM,LOWLEG EX FOOT AGE >17 W/O CC","0.4588","253","0.7664"});
				weights.Add(new string[] {"255", "FX, SPRN, STRN & DISL OF UPARM,LOWLEG EX FOOT AGE 0-17","0.2990","","0"});
				weights.Add(new string[] {"256", "OTHER MUSCULOSKELETAL SYSTEM & CONNECTIVE TISSUE DIAGNOSES","0.8509","","0"});
				weights.Add(new string[] {"257", "TOTAL MASTECTOMY FOR MALIGNANCY W CC","0.8967","","0"});
				weights.Add(new string[] {"258", "TOTAL MASTECTOMY FOR MALIGNANCY W/O CC","0.7138","257","0.9117"});
				weights.Add(new string[] {"259", "SUBTOTAL MASTECTOMY FOR MALIGNANCY W CC","0.9671","","0"});
				weights.Add(new string[] {"260", "SUBTOTAL MASTECTOMY FOR MALIGNANCY W/O CC","0.7032","259","0.9816"});
				weights.Add(new string[] {"261", "BREAST PROC FOR NON-MALIGNANCY EXCEPT BIOPSY & LOCAL EXCISION","0.9732","","0"});
				weights.Add(new string[] {"262", "BREAST BIOPSY & LOCAL EXCISION FOR NON-MALIGNANCY","0.9766","","0"});
				weights.Add(new string[] {"263", "SKIN GRAFT &/OR DEBRID FOR SKN ULCER OR CELLULITIS W CC","2.1130","","0"});
				weights.Add(new string[] {"264", "SKIN GRAFT &/OR DEBRID FOR SKN ULCER OR CELLULITIS W/O CC","1.0635","263","2.0413"});
				weights.Add(new string[] {"265", "SKIN GRAFT &/OR DEBRID EXCEPT FOR SKIN ULCER OR CELLULITIS W CC","1.6593","","0"});
				weights.Add(new string[] {"266", "SKIN GRAFT &/OR DEBRID EXCEPT FOR SKIN ULCER OR CELLULITIS W/O CC","0.8637","265","1.598"});
				weights.Add(new string[] {"267", "PERIANAL & PILONIDAL PROCEDURES","0.8962","","0"});
				weights.Add(new string[] {"268", "SKIN, SUBCUTANEOUS TISSUE & BREAST PLASTIC PROCEDURES","1.1326","","0"});
				weights.Add(new string[] {"269", "OTHER SKIN, SUBCUT TISS & BREAST PROC W CC","1.8352","","0"});
				weights.Add(new string[] {"270", "OTHER SKIN, SUBCUT TISS & BREAST PROC W/O CC","0.8313","269","1.756"});
				weights.Add(new string[] {"271", "SKIN ULCERS","1.0195","","0"});
				weights.Add(new string[] {"272", "MAJOR SKIN DISORDERS W CC","0.9860","","0"});
				weights.Add(new string[] {"273", "MAJOR SKIN DISORDERS W/O CC","0.5539","272","1.0219"});
				weights.Add(new string[] {"274", "MALIGNANT BREAST DISORDERS W CC","1.1294","","0"});
				weights.Add(new string[] {"275", "MALIGNANT BREAST DISORDERS W/O CC","0.5340","274","1.1249"});
				weights.Add(new string[] {"276", "NON-MALIGNANT BREAST DISORDERS","0.6892","","0"});
				weights.Add(new string[] {"277", "CELLULITIS AGE >17 W CC","0.8676","","0"});
				weights.Add(new string[] {"278", "CELLULITIS AGE >17 W/O CC","0.5391","277","0.8877"});
				weights.Add(new string[] {"279", "CELLULITIS AGE 0-17","0.7822","","0"});
				weights.Add(new string[] {"280", "TRAUMA TO THE SKIN, SUBCUT TISS & BREAST AGE >17 W CC","0.7313","","0"});
				weights.Add(new string[] {"281", "TRAUMA TO THE SKIN, SUBCUT TISS & BREAST AGE >17 W/O CC","0.4913","280","0.7259"});
				weights.Add(new string[] {"282", "TRAUMA TO THE SKIN, SUBCUT TISS & BREAST AGE 0-17","0.2600","","0"});
				weights.Add(new string[] {"283", "MINOR SKIN DISORDERS W CC","0.7423","","0"});
				weights.Add(new string[] {"284", "MINOR SKIN DISORDERS W/O CC","0.4563","283","0.757"});
				weights.Add(new string[] {"285", "AMPUTAT OF LOWER LIMB FOR ENDOCRINE,NUTRIT,& METABOL DISORDERS","2.1831","","0"});
				weights.Add(new string[] {"286", "ADRENAL & PITUITARY PROCEDURES","1.9390","","0"});
				weights.Add(new string[] {"287", "SKIN GRAFTS & WOUND DEBRID FOR ENDOC, NUTRIT & METAB DISORDERS","1.9470","","0"});
				weights.Add(new string[] {"288", "O.R. PROCEDURES FOR OBESITY","2.0384","","0"});
				weights.Add(new string[] {"289", "PARATHYROID PROCEDURES","0.9315","","0"});
				weights.Add(new string[] {"290", "THYROID PROCEDURES","0.8891","","0"});
				weights.Add(new string[] {"291", "THYROGLOSSAL PROCEDURES","1.0877","","0"});
				weights.Add(new string[] {"292", "OTHER ENDOCRINE, NUTRIT & METAB O.R. PROC W CC","2.6395","","0"});
				weights.Add(new string[] {"293", "OTHER ENDOCRINE, NUTRIT & METAB O.R. PROC W/O CC","1.3472","292","2.7222"});
				weights.Add(new string[] {"294", "DIABETES AGE >35","0.7652","","0"});
				weights.Add(new string[] {"295", "DIABETES AGE 0-35","0.7267","","0"});
				weights.Add(new string[] {"296", "NUTRITIONAL & MISC METABOLIC DISORDERS AGE >17 W CC","0.8187","","0"});
				weights.Add(new string[] {"297", "NUTRITIONAL & MISC METABOLIC DISORDERS AGE >17 W/O CC","0.4879","296","0.842"});
				weights.Add(new string[] {"298", "NUTRITIONAL & MISC METABOLIC DISORDERS AGE 0-17","0.5486","","0"});
				weights.Add(new string[] {"299", "INBORN ERRORS OF METABOLISM","1.0329","","0"});
				weights.Add(new string[] {"300", "ENDOCRINE DISORDERS W CC","1.0922","","0"});
				weights.Add(new string[] {"301", "ENDOCRINE DISORDERS W/O CC","0.6118","300","1.0955"});
				weights.Add(new string[] {"302", "KIDNEY TRANSPLANT","3.1679","","0"});
				weights.Add(new string[] {"303", "KIDNEY,URETER & MAJOR BLADDER PROCEDURES FOR NEOPLASM","2.2183","","0"});
				weights.Add(new string[] {"304", "KIDNEY,URETER & MAJOR BLADDER PROC FOR NON-NEOPL W CC","2.3761","","0"});
				weights.Add(new string[] {"305", "KIDNEY,URETER & MAJOR BLADDER PROC FOR NON-NEOPL W/O CC","1.1595","304","2.3479"});
				weights.Add(new string[] {"306", "PROSTATECTOMY W CC","1.2700","","0"});
				weights.Add(new string[] {"307", "PROSTATECTOMY W/O CC","0.6202","306","1.2609"});
				weights.Add(new string[] {"308", "MINOR BLADDER PROCEDURES W CC","1.6349","","0"});
				weights.Add(new string[] {"309", "MINOR BLADDER PROCEDURES W/O CC","0.9085","308","1.5905"});
				weights.Add(new string[] {"310", "TRANSURETHRAL PROCEDURES W CC","1.1898","","0"});
				weights.Add(new string[] {"311", "TRANSURETHRAL PROCEDURES W/O CC","0.6432","310","1.1659"});
				weights.Add(new string[] {"312", "URETHRAL PROCEDURES, AGE >17 W CC","1.1159","","0"});
				weights.Add(new string[] {"313", "URETHRAL PROCEDURES, AGE >17 W/O CC","0.6783","312","1.0704"});
				weights.Add(new string[] {"314", "URETHRAL PROCEDURES, AGE 0-17","0.5012","","0"});
				weights.Add(new string[] {"315", "OTHER KIDNEY & URINARY TRACT O.R. PROCEDURES","2.0823","","0"});
				weights.Add(new string[] {"316", "RENAL FAILURE","1.2692","","0"});
				weights.Add(new string[] {"317", "ADMIT FOR RENAL DIALYSIS","0.7942","","0"});
				weights.Add(new string[] {"318", "KIDNEY & URINARY TRACT NEOPLASMS W CC","1.1539","","0"});
				weights.Add(new string[] {"319", "KIDNEY & URINARY TRACT NEOPLASMS W/O CC","0.6385","318","1.1486"});
				weights.Add(new string[] {"320", "KIDNEY & URINARY TRACT INFECTIONS AGE >17 W CC","0.8658","","0"});
				weights.Add(new string[] {"321", "KIDNEY & URINARY TRACT INFECTIONS AGE >17 W/O CC","0.5652","320","0.8776"});
				weights.Add(new string[] {"322", "KIDNEY & URINARY TRACT INFECTIONS AGE 0-17","0.5498","","0"});
				weights.Add(new string[] {"323", "URINARY STONES W CC, &/OR ESW LITHOTRIPSY","0.8214","","0"});
				// This row links to code 323, whose description adds "&/OR ESW LITHOTRIPSY" after
				// "W CC". The fifth value 0.8331 is above that row's 0.8214, so once more the two
				// numbers are not in a fixed order.
				weights.Add(new string[] {"324", "URINARY STONES W/O CC","0.5050","323","0.8331"});
				weights.Add(new string[] {"325", "KIDNEY & URINARY TRACT SIGNS & SYMPTOMS AGE >17 W CC","0.6436","","0"});
				weights.Add(new string[] {"326", "KIDNEY & URINARY TRACT SIGNS & SYMPTOMS AGE >17 W/O CC","0.4391","325","0.663"});
				weights.Add(new string[] {"327", "KIDNEY & URINARY TRACT SIGNS & SYMPTOMS AGE 0-17","0.3748","","0"});
				weights.Add(new string[] {"328", "URETHRAL STRICTURE AGE >17 W CC","0.7079","","0"});
				weights.Add(new string[] {"329", "URETHRAL STRICTURE AGE >17 W/O CC","0.4701","328","0.6783"});
				weights.Add(new string[] {"330", "URETHRAL STRICTURE AGE 0-17","0.3227","","0"});
				weights.Add(new string[] {"331", "OTHER KIDNEY & URINARY TRACT DIAGNOSES AGE >17 W CC","1.0619","","0"});
				weights.Add(new string[] {"332", "OTHER KIDNEY & URINARY TRACT DIAGNOSES AGE >17 W/O CC","0.6160","331","1.0595"});
				weights.Add(new string[] {"333", "OTHER KIDNEY & URINARY TRACT DIAGNOSES AGE 0-17","0.9669","","0"});
				weights.Add(new string[] {"334", "MAJOR MALE PELVIC PROCEDURES W CC","1.4368","","0"});
				weights.Add(new string[] {"335", "MAJOR MALE PELVIC PROCEDURES W/O CC","1.1004","334","1.4275"});
				weights.Add(new string[] {"336", "TRANSURETHRAL PROSTATECTOMY W CC","0.8425","","0"});
				weights.Add(new string[] {"337", "TRANSURETHRAL PROSTATECTOMY W/O CC","0.5747","336","0.8542"});
				weights.Add(new string[] {"338", "TESTES PROCEDURES, FOR MALIGNANCY","1.3772","","0"});
				weights.Add(new string[] {"339", "TESTES PROCEDURES, NON-MALIGNANCY AGE >17","1.1866","","0"});
				weights.Add(new string[] {"340", "TESTES PROCEDURES, NON-MALIGNANCY AGE 0-17","0.2868","","0"});
				weights.Add(new string[] {"341", "PENIS PROCEDURES","1.2622","","0"});
				weights.Add(new string[] {"342", "CIRCUMCISION AGE >17","0.8737","","0"});
				weights.Add(new string[] {"343", "CIRCUMCISION AGE 0-17","0.1559","","0"});
				weights.Add(new string[] {"344", "OTHER MALE REPRODUCTIVE SYSTEM O.R. PROCEDURES FOR MALIGNANCY","1.2475","","0"});
				weights.Add(new string[] {"345", "OTHER MALE REPRODUCTIVE SYSTEM O.R. PROC EXCEPT FOR MALIGNANCY","1.1472","","0"});
				weights.Add(new string[] {"346", "MALIGNANCY, MALE REPRODUCTIVE SYSTEM, W CC","1.0441","","0"});
				weights.Add(new string[] {"347", "MALIGNANCY, MALE REPRODUCTIVE SYSTEM, W/O CC","0.6104","346","1.0888"});
				weights.Add(new string[] {"348", "BENIGN PROSTATIC HYPERTROPHY W CC","0.7188","","0"});
				weights.Add(new string[] {"349", "BENIGN PROSTATIC HYPERTROPHY W/O CC","0.4210","348","0.729"});
				weights.Add(new string[] {"350", "INFLAMMATION OF THE MALE REPRODUCTIVE SYSTEM","0.7289","","0"});
				weights.Add(new string[] {"351", "STERILIZATION, MALE","0.2392","","0"});
				weights.Add(new string[] {"352", "OTHER MALE REPRODUCTIVE SYSTEM DIAGNOSES","0.7360","","0"});
				weights.Add(new string[] {"353", "PELVIC EVISCERATION, RADICAL HYSTERECTOMY & RADICAL VULVECTOMY","1.8504","","0"});
				weights.Add(new string[] {"354", "UTERINE,ADNEXA PROC FOR NON-OVARIAN/ADNEXAL MALIG W CC","1.5135","","0"});
				weights.Add(new string[] {"355", "UTERINE,ADNEXA PROC FOR NON-OVARIAN/ADNEXAL MALIG W/O CC","0.8824","354","1.5316"});
				weights.Add(new string[] {"356", "FEMALE REPRODUCTIVE SYSTEM RECONSTRUCTIVE PROCEDURES","0.7428","","0"});
				weights.Add(new string[] {"357", "UTERINE & ADNEXA PROC FOR OVARIAN OR ADNEXAL MALIGNANCY","2.2237","","0"});
				weights.Add(new string[] {"358", "UTERINE & ADNEXA PROC FOR NON-MALIGNANCY W CC","1.1448","","0"});
				weights.Add(new string[] {"359", "UTERINE & ADNEXA PROC FOR NON-MALIGNANCY W/O CC","0.7948","358","1.1696"});
				weights.Add(new string[] {"360", "VAGINA, CERVIX & VULVA PROCEDURES","0.8582","","0"});
				weights.Add(new string[] {"361", "LAPAROSCOPY & INCISIONAL TUBAL INTERRUPTION","1.0847","","0"});
				weights.Add(new string[] {"362", "ENDOSCOPIC TUBAL INTERRUPTION","0.3057","","0"});
				weights.Add(new string[] {"363", "D&C, CONIZATION & RADIO-IMPLANT, FOR MALIGNANCY","0.9728","","0"});
				weights.Add(new string[] {"364", "D&C, CONIZATION EXCEPT FOR MALIGNANCY","0.8709","","0"});
				weights.Add(new string[] {"365", "OTHER FEMALE REPRODUCTIVE SYSTEM O.R. PROCEDURES","2.0408","","0"});
				weights.Add(new string[] {"366", "MALIGNANCY, FEMALE REPRODUCTIVE SYSTEM W CC","1.2348","","0"});
				weights.Add(new string[] {"367", "MALIGNANCY, FEMALE REPRODUCTIVE SYSTEM W/O CC","0.5728","366","1.2628"});
				weights.Add(new string[] {"368", "INFECTIONS, FEMALE REPRODUCTIVE SYSTEM","1.1684","","0"});
				weights.Add(new string[] {"369", "MENSTRUAL & OTHER FEMALE REPRODUCTIVE SYSTEM DISORDERS","0.6310","","0"});
				weights.Add(new string[] {"370", "CESAREAN SECTION W CC","0.8974","","0"});
				weights.Add(new string[] {"371", "CESAREAN SECTION W/O CC","0.6066","370","0.8981"});
				weights.Add(new string[] {"372", "VAGINAL DELIVERY W COMPLICATING DIAGNOSES","0.5027","","0"});
				// The fifth value "0.546" has three decimals and is above the linked weight 0.5027
				// of code 372. The pairing here rests on "W/O COMPLICATING DIAGNOSES" against "W
				// COMPLICATING DIAGNOSES", another pattern that is not about CC at all.
				weights.Add(new string[] {"373", "VAGINAL DELIVERY W/O COMPLICATING DIAGNOSES","0.3556","372","0.546"});
				weights.Add(new string[] {"374", "VAGINAL DELIVERY W STERILIZATION &/OR D&C","0.6712","","0"});
				weights.Add(new string[] {"375", "VAGINAL DELIVERY W O.R. PROC EXCEPT STERIL &/OR D&C","0.5837","","0"});
				weights.Add(new string[] {"376", "POSTPARTUM & POST ABORTION DIAGNOSES W/O O.R. PROCEDURE","0.5242","","0"});
				weights.Add(new string[] {"377", "POSTPARTUM & POST ABORTION DIAGNOSES W O.R. PROCEDURE","1.6996","","0"});
				// Weights can be well below 1: this row holds 0.1544, and code 448 further down
				// holds 0.0987. Code that formats or rounds weights must keep four decimal places,
				// or rows like these lose most of their value.
				weights.Add(new string[] {"378", "ECTOPIC PREGNANCY","0.7472","","0"});
				weights.Add(new string[] {"379", "THREATENED ABORTION","0.3578","","0"});
				weights.Add(new string[] {"380", "ABORTION W/O D&C","0.3925","","0"});
				weights.Add(new string[] {"381", "ABORTION W D&C, ASPIRATION CURETTAGE OR HYSTEROTOMY","0.6034","","0"});
				weights.Add(new string[] {"382", "FALSE LABOR","0.2070","","0"});
				weights.Add(new string[] {"383", "OTHER ANTEPARTUM DIAGNOSES W MEDICAL COMPLICATIONS","0.5053","","0"});
				weights.Add(new string[] {"384", "OTHER ANTEPARTUM DIAGNOSES W/O MEDICAL COMPLICATIONS","0.3225","383","0.507"});
				weights.Add(new string[] {"385", "NEONATES, DIED OR TRANSFERRED TO ANOTHER ACUTE CARE FACILITY","1.3930","","0"});
				weights.Add(new string[] {"386", "EXTREME IMMATURITY OR RESPIRATORY DISTRESS SYNDROME, NEONATE","4.5935","","0"});
				weights.Add(new string[] {"387", "PREMATURITY W MAJOR PROBLEMS","3.1372","","0"});
				// Linked on "W/O MAJOR PROBLEMS" against the "W MAJOR PROBLEMS" row above. The
				// fifth value 3.1226 is just under the linked weight 3.1372, while the row's own
				// weight is 1.8929, so the three numbers tied to this pair are all different.
				weights.Add(new string[] {"388", "PREMATURITY W/O MAJOR PROBLEMS","1.8929","387","3.1226"});
				weights.Add(new string[] {"389", "FULL TERM NEONATE W MAJOR PROBLEMS","3.2226","","0"});
				weights.Add(new string[] {"390", "NEONATE W OTHER SIGNIFICANT PROBLEMS","1.1406","","0"});
				weights.Add(new string[] {"391", "NORMAL NEWBORN","0.1544","","0"});
				weights.Add(new string[] {"392", "SPLENECTOMY AGE >17","3.0459","","0"});
				weights.Add(new string[] {"393", "SPLENECTOMY AGE 0-17","1.3645","","0"});
				weights.Add(new string[] {"394", "OTHER O.R. PROCEDURES OF THE BLOOD AND BLOOD FORMING ORGANS","1.9109","","0"});
				weights.Add(new string[] {"395", "RED BLOOD CELL DISORDERS AGE >17","0.8328","","0"});
				weights.Add(new string[] {"396", "RED BLOOD CELL DISORDERS AGE 0-17","0.8323","","0"});
				weights.Add(new string[] {"397", "COAGULATION DISORDERS","1.2986","","0"});
				weights.Add(new string[] {"398", "RETICULOENDOTHELIAL & IMMUNITY DISORDERS W CC","1.2082","","0"});
				weights.Add(new string[] {"399", "RETICULOENDOTHELIAL & IMMUNITY DISORDERS W/O CC","0.6674","398","1.2347"});
				weights.Add(new string[] {"400", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"401", "LYMPHOMA & NON-ACUTE LEUKEMIA W OTHER O.R. PROC W CC","2.9678","","0"});
				weights.Add(new string[] {"402", "LYMPHOMA & NON-ACUTE LEUKEMIA W OTHER O.R. PROC W/O CC","1.1810","401","2.9598"});
				weights.Add(new string[] {"403", "LYMPHOMA & NON-ACUTE LEUKEMIA W CC","1.8432","","0"});
				weights.Add(new string[] {"404", "LYMPHOMA & NON-ACUTE LEUKEMIA W/O CC","0.9265","403","1.8172"});
				weights.Add(new string[] {"405", "ACUTE LEUKEMIA W/O MAJOR O.R. PROCEDURE AGE 0-17","1.9346","","0"});
				weights.Add(new string[] {"406", "MYELOPROLIF DISORD OR POORLY DIFF NEOPL W MAJ O.R.PROC W CC","2.7897","","0"});
				weights.Add(new string[] {"407", "MYELOPROLIF DISORD OR POORLY DIFF NEOPL W MAJ O.R.PROC W/O CC","1.2289","406","2.7644"});
				weights.Add(new string[] {"408", "MYELOPROLIF DISORD OR POORLY DIFF NEOPL W OTHER O.R.PROC","2.2460","","0"});
				weights.Add(new string[] {"409", "RADIOTHERAPY","1.2074","","0"});
				weights.Add(new string[] {"410", "CHEMOTHERAPY W/O ACUTE LEUKEMIA AS SECONDARY DIAGNOSIS","1.1069","","0"});
				weights.Add(new string[] {"411", "HISTORY OF MALIGNANCY W/O ENDOSCOPY","0.3635","","0"});
				weights.Add(new string[] {"412", "HISTORY OF MALIGNANCY W ENDOSCOPY","0.8451","","0"});
				weights.Add(new string[] {"413", "OTHER MYELOPROLIF DIS OR POORLY DIFF NEOPL DIAG W CC","1.3048","","0"});
				weights.Add(new string[] {"414", "OTHER MYELOPROLIF DIS OR POORLY DIFF NEOPL DIAG W/O CC","0.7788","413","1.3974"});
				weights.Add(new string[] {"415", "O.R. PROCEDURE FOR INFECTIOUS & PARASITIC DISEASES","3.9890","","0"});
				weights.Add(new string[] {"416", "SEPTICEMIA AGE >17","1.6774","","0"});
				weights.Add(new string[] {"417", "SEPTICEMIA AGE 0-17","1.1689","","0"});
				weights.Add(new string[] {"418", "POSTOPERATIVE & POST-TRAUMATIC INFECTIONS","1.0716","","0"});
				weights.Add(new string[] {"419", "FEVER OF UNKNOWN ORIGIN AGE >17 W CC","0.8453","","0"});
				weights.Add(new string[] {"420", "FEVER OF UNKNOWN ORIGIN AGE >17 W/O CC","0.6077","419","0.8898"});
				weights.Add(new string[] {"421", "VIRAL ILLNESS AGE >17","0.7664","","0"});
				weights.Add(new string[] {"422", "VIRAL ILLNESS & FEVER OF UNKNOWN ORIGIN AGE 0-17","0.6171","","0"});
				weights.Add(new string[] {"423", "OTHER INFECTIOUS & PARASITIC DISEASES DIAGNOSES","1.9196","","0"});
				weights.Add(new string[] {"424", "O.R. PROCEDURE W PRINCIPAL DIAGNOSES OF MENTAL ILLNESS","2.2773","","0"});
				weights.Add(new string[] {"425", "ACUTE ADJUSTMENT REACTION & PSYCHOSOCIAL DYSFUNCTION","0.6191","","0"});
				weights.Add(new string[] {"426", "DEPRESSIVE NEUROSES","0.4656","","0"});
				weights.Add(new string[] {"427", "NEUROSES EXCEPT DEPRESSIVE","0.5135","","0"});
				weights.Add(new string[] {"428", "DISORDERS OF PERSONALITY & IMPULSE CONTROL","0.6981","","0"});
				weights.Add(new string[] {"429", "ORGANIC DISTURBANCES & MENTAL RETARDATION","0.7919","","0"});
				weights.Add(new string[] {"430", "PSYCHOSES","0.6483","","0"});
				weights.Add(new string[] {"431", "CHILDHOOD MENTAL DISORDERS","0.5178","","0"});
				weights.Add(new string[] {"432", "OTHER MENTAL DISORDER DIAGNOSES","0.6282","","0"});
				weights.Add(new string[] {"433", "ALCOHOL/DRUG ABUSE OR DEPENDENCE, LEFT AMA","0.2776","","0"});
				// Codes 434 to 438 form a run of five zero-weight rows with the same description.
				// They are kept in place so that code 439 still sits at index 438. A caller
				// listing only usable rows should filter on a weight of zero, not on gaps in the
				// code sequence, since no gaps exist.
				weights.Add(new string[] {"434", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"435", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"436", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"437", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"438", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"439", "SKIN GRAFTS FOR INJURIES","1.9398","","0"});
				weights.Add(new string[] {"440", "WOUND DEBRIDEMENTS FOR INJURIES","1.9457","","0"});
				weights.Add(new string[] {"441", "HAND PROCEDURES FOR INJURIES","0.9382","","0"});
				weights.Add(new string[] {"442", "OTHER O.R. PROCEDURES FOR INJURIES W CC","2.5660","","0"});
				weights.Add(new string[] {"443", "OTHER O.R. PROCEDURES FOR INJURIES W/O CC","0.9943","442","2.4839"});
				weights.Add(new string[] {"444", "TRAUMATIC INJURY AGE >17 W CC","0.7556","","0"});
				weights.Add(new string[] {"445", "TRAUMATIC INJURY AGE >17 W/O CC","0.5033","444","0.7705"});
				weights.Add(new string[] {"446", "TRAUMATIC INJURY AGE 0-17","0.2999","","0"});
				weights.Add(new string[] {"447", "ALLERGIC REACTIONS AGE >17","0.5569","","0"});
				weights.Add(new string[] {"448", "ALLERGIC REACTIONS AGE 0-17","0.0987","","0"});
				weights.Add(new string[] {"449", "POISONING & TOXIC EFFECTS OF DRUGS AGE >17 W CC","0.8529","","0"});
				weights.Add(new string[] {"450", "POISONING & TOXIC EFFECTS OF DRUGS AGE >17 W/O CC","0.4282","449","0.8515"});
				weights.Add(new string[] {"451", "POISONING & TOXIC EFFECTS OF DRUGS AGE 0-17","0.2663","","0"});
				weights.Add(new string[] {"452", "COMPLICATIONS OF TREATMENT W CC","1.0462","","0"});
				weights.Add(new string[] {"453", "COMPLICATIONS OF TREATMENT W/O CC","0.5285","452","1.0418"});
				weights.Add(new string[] {"454", "OTHER INJURY, POISONING & TOXIC EFFECT DIAG W CC","0.8141","","0"});
				weights.Add(new string[] {"455", "OTHER INJURY, POISONING & TOXIC EFFECT DIAG W/O CC","0.4725","454","0.8494"});
				// A second run of five zero-weight rows covers codes 456 to 460, and it follows
				// the same rule: each row holds its place so that code 461 stays at index 460.
				weights.Add(new string[] {"456", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"457", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"458", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"459", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"460", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"461", "O.R. PROC W DIAGNOSES OF OTHER CONTACT W HEALTH SERVICES","1.3974","","0"});
				weights.Add(new string[] {"462", "REHABILITATION","0.8700","","0"});
				weights.Add(new string[] {"463", "SIGNS & SYMPTOMS W CC","0.6960","","0"});
				weights.Add(new string[] {"464", "SIGNS & SYMPTOMS W/O CC","0.5055","463","0.7073"});
				weights.Add(new string[] {"465", "AFTERCARE W HISTORY OF MALIGNANCY AS SECONDARY DIAGNOSIS","0.6224","","0"});
				weights.Add(new string[] {"466", "AFTERCARE W/O HISTORY OF MALIGNANCY AS SECONDARY DIAGNOSIS","0.7806","","0"});
				weights.Add(new string[] {"467", "OTHER FACTORS INFLUENCING HEALTH STATUS","0.4803","","0"});
				weights.Add(new string[] {"468", "EXTENSIVE O.R. PROCEDURE UNRELATED TO PRINCIPAL DIAGNOSIS","4.0031","","0"});
				// This row and the next also carry weight "0.0000" but have their own
				// descriptions, not "NO LONGER VALID". A filter that drops unused rows by
				// description alone would keep both; filtering on the parsed weight drops them
				// along with the rest.
				weights.Add(new string[] {"469", "PRINCIPAL DIAGNOSIS INVALID AS DISCHARGE DIAGNOSIS", "0.0000", "", "0"});
				weights.Add(new string[] {"470", "UNGROUPABLE", "0.0000", "", "0"});
				weights.Add(new string[] {"471", "BILATERAL OR MULTIPLE MAJOR JOINT PROCS OF LOWER EXTREMITY","3.1391","","0"});
				weights.Add(new string[] {"472", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"473", "ACUTE LEUKEMIA W/O MAJOR O.R. PROCEDURE AGE >17","3.4231","","0"});
				weights.Add(new string[] {"474", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"475", "RESPIRATORY SYSTEM DIAGNOSIS WITH VENTILATOR SUPPORT","3.6091","","0"});
				weights.Add(new string[] {"476", "PROSTATIC O.R. PROCEDURE UNRELATED TO PRINCIPAL DIAGNOSIS","2.1822","","0"});
				weights.Add(new string[] {"477", "NON-EXTENSIVE O.R. PROCEDURE UNRELATED TO PRINCIPAL DIAGNOSIS","2.0607","","0"});
				weights.Add(new string[] {"478", "NO LONGER VALID", "0.0000", "", "0"});
				// This link points to code 478, a zero-weight "NO LONGER VALID" row, while this
				// row's fifth value is 2.3989. Following the fourth field here gives a weight of
				// 0, so code that uses the linked weight has to handle a zero target. Further
				// down, codes 553 and 554 hold the other "OTHER VASCULAR PROCEDURES" weights but
				// have no link to this row.
				weights.Add(new string[] {"479", "OTHER VASCULAR PROCEDURES W/O CC","1.4434","478","2.3989"});
				weights.Add(new string[] {"480", "LIVER TRANSPLANT AND/OR INTESTINAL TRANSPLANT","8.9693","","0"});
				weights.Add(new string[] {"481", "BONE MARROW TRANSPLANT","6.2321","","0"});
				weights.Add(new string[] {"482", "TRACHEOSTOMY FOR FACE,MOUTH & NECK DIAGNOSES","3.3387","","0"});
				weights.Add(new string[] {"483", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"484", "CRANIOTOMY FOR MULTIPLE SIGNIFICANT TRAUMA","5.1438","","0"});
				weights.Add(new string[] {"485", "LIMB REATTACHMENT, HIP AND FEMUR PROC FOR MULTIPLE SIGNIFICANT TRA","3.4952","","0"});
				weights.Add(new string[] {"486", "OTHER O.R. PROCEDURES FOR MULTIPLE SIGNIFICANT TRAUMA","4.7323","","0"});
				weights.Add(new string[] {"487", "OTHER MULTIPLE SIGNIFICANT TRAUMA","1.9459","","0"});
				weights.Add(new string[] {"488", "HIV W EXTENSIVE O.R. PROCEDURE","4.4353","","0"});
				weights.Add(new string[] {"489", "HIV W MAJOR RELATED CONDITION","1.8058","","0"});
				weights.Add(new string[] {"490", "HIV W OR W/O OTHER RELATED CONDITION","1.0639","","0"});
				weights.Add(new string[] {"491", "MAJOR JOINT & LIMB REATTACHMENT PROCEDURES OF UPPER EXTREMITY","1.6780","","0"});
				weights.Add(new string[] {"492", "CHEMOTHERAPY W ACUTE LEUKEMIA OR W USE OF HI DOSE CHEMOAGENT","3.5926","","0"});
				weights.Add(new string[] {"493", "LAPAROSCOPIC CHOLECYSTECTOMY W/O C.D.E. W CC","1.8333","","0"});
				weights.Add(new string[] {"494", "LAPAROSCOPIC CHOLECYSTECTOMY W/O C.D.E. W/O CC","1.0285","493","1.8368"});
				weights.Add(new string[] {"495", "LUNG TRANSPLANT","8.5736","","0"});
				weights.Add(new string[] {"496", "COMBINED ANTERIOR/POSTERIOR SPINAL FUSION","6.0932","","0"});
				weights.Add(new string[] {"497", "SPINAL FUSION EXCEPT CERVICAL W CC","3.6224","","0"});
				weights.Add(new string[] {"498", "SPINAL FUSION EXCEPT CERVICAL W/O CC","2.7791","497","3.5251"});
				weights.Add(new string[] {"499", "BACK & NECK PROCEDURES EXCEPT SPINAL FUSION W CC","1.3831","","0"});
				weights.Add(new string[] {"500", "BACK & NECK PROCEDURES EXCEPT SPINAL FUSION W/O CC","0.9046","499","1.4409"});
				weights.Add(new string[] {"501", "KNEE PROCEDURES W PDX OF INFECTION W CC","2.6462","","0"});
				weights.Add(new string[] {"502", "KNEE PROCEDURES W PDX OF INFECTION W/O CC","1.4462","501","2.4285"});
				weights.Add(new string[] {"503", "KNEE PROCEDURES W/O PDX OF INFECTION","1.2038","","0"});
				// This weight, 11.8018, also has two integer digits, like codes 103, 525, 541 and
				// 542. The next row's description reads "W/O SKIN GFT" but has no link to this
				// one, so "W/O" in a description does not mean the fourth field is set.
				weights.Add(new string[] {"504", "EXTEN. BURNS OR FULL THICKNESS BURN W/MV 96+HRS W/SKIN GFT","11.8018","","0"});
				weights.Add(new string[] {"505", "EXTEN. BURNS OR FULL THICKNESS BURN W/MV 96+HRS W/O SKIN GFT","2.2953","","0"});
				weights.Add(new string[] {"506", "FULL THICKNESS BURN W SKIN GRAFT OR INHAL INJ W CC OR SIG TRAUMA","4.0939","","0"});
				weights.Add(new string[] {"507", "FULL THICKNESS BURN W SKIN GRFT OR INHAL INJ W/O CC OR SIG TRAUMA","1.7369","506","4.0604"});
				weights.Add(new string[] {"508", "FULL THICKNESS BURN W/O SKIN GRFT OR INHAL INJ W CC OR SIG TRAUMA","1.2767","","0"});
				weights.Add(new string[] {"509", "FULL THICKNESS BURN W/O SKIN GRFT OR INH INJ W/O CC OR SIG TRAUMA","0.8217","508","1.3358"});
				weights.Add(new string[] {"510", "NON-EXTENSIVE BURNS W CC OR SIGNIFICANT TRAUMA","1.1817","","0"});
				weights.Add(new string[] {"511", "NON-EXTENSIVE BURNS W/O CC OR SIGNIFICANT TRAUMA","0.7424","510","1.2739"});
				weights.Add(new string[] {"512", "SIMULTANEOUS PANCREAS/KIDNEY TRANSPLANT","5.3660","","0"});
				weights.Add(new string[] {"513", "PANCREAS TRANSPLANT","5.9669","","0"});
				weights.Add(new string[] {"514", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"515", "CARDIAC DEFIBRILLATOR IMPLANT W/O CARDIAC CATH","5.5205","","0"});
				weights.Add(new string[] {"516", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"517", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"518", "PERC CARDIO PROC W/O CORONARY ARTERY STENT OR AMI","1.6544","","0"});
				weights.Add(new string[] {"519", "CERVICAL SPINAL FUSION W CC","2.4695","","0"});
				weights.Add(new string[] {"520", "CERVICAL SPINAL FUSION W/O CC","1.6788","519","2.4146"});
				weights.Add(new string[] {"521", "ALCOHOL/DRUG ABUSE OR DEPENDENCE W CC","0.6939","","0"});
				// Both this row and the next end in "W/O CC" yet have an empty fourth field and
				// "0" as the fifth value. Pairs cannot be derived from description text: only rows
				// whose fourth field is non-empty have a partner, and those partners are always
				// the code one lower.
				weights.Add(new string[] {"522", "ALC/DRUG ABUSE OR DEPEND W REHABILITATION THERAPY W/O CC","0.4794","","0"});
				weights.Add(new string[] {"523", "ALC/DRUG ABUSE OR DEPEND W/O REHABILITATION THERAPY W/O CC","0.3793","","0"});
				weights.Add(new string[] {"524", "TRANSIENT ISCHEMIA","0.7288","","0"});
				weights.Add(new string[] {"525", "OTHER HEART ASSIST SYSTEM IMPLANT","11.4282","","0"});
				weights.Add(new string[] {"526", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"527", "NO LONGER VALID", "0.0000", "", "0"});
				weights.Add(new string[] {"528", "INTRACRANIAL VASCULAR PROC W PDX HEMORRHAGE","7.0505","","0"});
				weights.Add(new string[] {"529", "VENTRICULAR SHUNT PROCEDURES W CC","2.3160","","0"});
				weights.Add(new string[] {"530", "VENTRICULAR SHUNT PROCEDURES W/O CC","1.2041","529","2.2165"});
				weights.Add(new string[] {"531", "SPINAL PROCEDURES W CC","3.1279","","0"});
				weights.Add(new string[] {"532", "SPINAL PROCEDURES W/O CC","1.4195","531","3.098"});
				weights.Add(new string[] {"533", "EXTRACRANIAL PROCEDURES W CC","1.5767","","0"});
				weights.Add(new string[] {"534", "EXTRACRANIAL PROCEDURES W/O CC","1.0201","533","1.6498"});
				weights.Add(new string[] {"535", "CARDIAC DEFIB IMPLANT W CARDIAC CATH W AMI/HF/SHOCK","7.9738","","0"});
				weights.Add(new string[] {"536", "CARDIAC DEFIB IMPLANT W CARDIAC CATH W/O AMI/HF/SHOCK","6.9144","","0"});
				weights.Add(new string[] {"537", "LOCAL EXCIS & REMOV OF INT FIX DEV EXCEPT HIP & FEMUR W CC","1.8360","","0"});
				weights.Add(new string[] {"538", "LOCAL EXCIS & REMOV OF INT FIX DEV EXCEPT HIP & FEMUR W/O CC","0.9833","537","1.7961"});
				weights.Add(new string[] {"539", "LYMPHOMA & LEUKEMIA W MAJOR OR PROCEDURE W CC","3.2782","","0"});
				weights.Add(new string[] {"540", "LYMPHOMA & LEUKEMIA W MAJOR OR PROCEDURE W/O CC","1.1940","539","3.3809"});
				// This is the largest weight in the table, 19.8038, and the next row holds
				// 12.8719. Both still parse with ordinary decimal parsing, but any column width or
				// display format sized from the single-digit weights must allow for two digits
				// before the point.
				weights.Add(new string[] {"541", "ECMO OR TRACH W MV 96+HRS OR PDX EXC FACE, MOUTH & NECK W MAJ O.R.","19.8038","","0"});
				weights.Add(new string[] {"542", "TRACH W MV 96+HRS OR PDX EXC FACE, MOUTH & NECK W/O MAJ O.R.","12.8719","","0"});
				weights.Add(new string[] {"543", "CRANIOTOMY W/IMPLANT OF CHEMO AGENT OR ACUTE COMPLX CNS PDX","4.4184","","0"});
				weights.Add(new string[] {"544", "MAJOR JOINT REPLACEMENT OR REATTACHMENT OF LOWER EXTREMITY","1.9643","","0"});
				weights.Add(new string[] {"545", "REVISION OF HIP OR KNEE REPLACEMENT","2.4827","","0"});
				weights.Add(new string[] {"546", "SPINAL FUSION EXC CERV WITH CURVATURE OF THE SPINE OR MALIG","5.0739","","0"});
				// These four coronary bypass rows, codes 547 to 550, split on two conditions but
				// carry no links to each other, so a caller finds each weight only by its own
				// code. Their weights, 6.1948, 4.7198, 5.0980 and 3.6151, also show that the "W/O"
				// rows are not in a fixed order against the "W" rows.
				weights.Add(new string[] {"547", "CORONARY BYPASS W CARDIAC CATH W MAJOR CV DX","6.1948","","0"});
				weights.Add(new string[] {"548", "CORONARY BYPASS W CARDIAC CATH W/O MAJOR CV DX","4.7198","","0"});
				weights.Add(new string[] {"549", "CORONARY BYPASS W/O CARDIAC CATH W MAJOR CV DX","5.0980","","0"});
				weights.Add(new string[] {"550", "CORONARY BYPASS W/O CARDIAC CATH W/O MAJOR CV DX","3.6151","","0"});
				weights.Add(new string[] {"551", "PERMANENT CARDIAC PACEMAKER IMPL W MAJ CV DX OR AICD LEAD OR GNRTR","3.1007","","0"});
				weights.Add(new string[] {"552", "OTHER PERMANENT CARDIAC PACEMAKER IMPLANT W/O MAJOR CV DX","2.0996","","0"});
				weights.Add(new string[] {"553", "OTHER VASCULAR PROCEDURES W CC W MAJOR CV DX","3.0957","","0"});
				weights.Add(new string[] {"554", "OTHER VASCULAR PROCEDURES W CC W/O MAJOR CV DX","2.0721","","0"});
				weights.Add(new string[] {"555", "PERCUTANEOUS CARDIOVASCULAR PROC W MAJOR CV DX","2.4315","","0"});
				weights.Add(new string[] {"556", "PERCUTANEOUS CARDIOVASC PROC W NON-DRUG-ELUTING STENT W/O MAJ CV DX","1.9132","","0"});
				weights.Add(new string[] {"557", "PERCUTANEOUS CARDIOVASCULAR PROC W DRUG-ELUTING STENT W MAJOR CV DX","2.8717","","0"});
				weights.Add(new string[] {"558", "PERCUTANEOUS CARDIOVASCULAR PROC W DRUG-ELUTING STENT W/O MAJ CV DX","2.2108","","0"});
				// The last row has code "559", equal to the capacity set at the start, and ends up
				// at index 558, so Count is 559 when the method returns. Adding a code 560 means
				// one more Add here and, to avoid a resize, a capacity of 560.
				weights.Add(new string[] {"559", "ACUTE ISCHEMIC STROKE WITH USE OF THROMBOLYTIC AGENT","2.2473","","0"});



				// The list is created inside this call and the method keeps no reference to it, so
				// the caller owns it outright. Sorting, removing or changing rows in it does not
				// affect later calls, each of which builds a new 559-row list.
				return weights;
	}
	}
}
