/*
 * Builds an in-memory table of weight records for version 25 and returns it as an ArrayList of
 * pipe-delimited strings. The single static method creates a new list on every call, appends each
 * record in source order and returns that list, so calls share no state and a caller may change
 * its copy freely. Every string holds twelve fields: two timestamps, a version tag padded to ten
 * characters, a numeric code, a grouping code, two True/False flags, a free-text description, a
 * decimal weight, and three trailing fields that hold the same values in every row. Nothing here
 * reads or writes a database; parsing and storing the strings happens in the caller.
 */
using System.Collections;
using System.Data.SqlClient;
using VELLETRA;

namespace DatabaseUpdate
{
	/// <summary>
	/// This is the Federal Fiscal Year 2008 version
	/// </summary>
	public class DatabaseUpdateWeightsCMSVersion25
	{
		/// <summary>
		/// Takes no input and cannot fail on data, because every value is a string literal; the
		/// result is never null or empty. The return type is the non-generic ArrayList, so each
		/// element comes back typed as object and must be cast to string before it is split.
		/// Adding, removing or reordering rows here changes exactly what callers receive, with no
		/// validation in between. A malformed row, such as one with a missing pipe or a non-numeric
		/// weight, therefore surfaces only later, in whatever code parses the strings.
		/// </summary>
		public static System.Collections.ArrayList GetCMSVersion25UpdatedWeights()
		{
			// Starts empty at default capacity and grows as rows are appended; with several
			// hundred rows the backing array is reallocated a few times, which costs little for a
			// one-off build. Because a fresh instance is made on each call, two calls return two
			// separate lists holding equal strings. A caller that trims, sorts or edits its list
			// therefore cannot affect any other caller.
			ArrayList _weightsPath = new ArrayList();
			// insert all the updated weights into an arraylist so that it can be used by the existing loading methods to 
			// Load them into the database along with the global update methods
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |1|99999|False|True|Heart transplant or implant of heart assist system w MCC|23.111664812316665|          |0.0       |False");
			// Splitting a row on '|' gives twelve parts. For this row they are: [0] and [1] the
			// two timestamps; [2] "25" followed by eight spaces; [3] "2"; [4] "99999"; [5]
			// "False"; [6] "True"; [7] the description; [8] "16.273542902399999"; [9] ten spaces;
			// [10] "0.0" followed by seven spaces; [11] "False". Parts [2], [9] and [10] keep
			// their trailing spaces. Any comparison of them with unpadded text must therefore trim
			// first, or it will not match.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |2|99999|False|True|Heart transplant or implant of heart assist system w/o MCC|16.273542902399999|          |0.0       |False");
			// Descriptions contain commas, ampersands, slashes and plus signs, but none contains a
			// pipe. That is what keeps every split at exactly twelve parts. If a description were
			// edited to include '|', every field after it would shift one place to the right. The
			// weight would then land where the padded blank field is expected, and the whole
			// record would be misread.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |3|99999|False|True|ECMO or trach w MV 96+ hrs or PDX exc face, mouth & neck w maj O.R.|18.770666299781908|          |0.0       |False");
			// Weights are written with up to seventeen significant digits, and a period is the
			// decimal separator. double.Parse rounds each weight to the nearest double, while
			// decimal.Parse keeps every written digit, so the two types can differ in the last
			// place when weights are compared or summed. Parsing under a culture that uses a comma
			// as its decimal separator can misread "11.421879896566669" entirely.
			// Culture-independent parsing, such as CultureInfo.InvariantCulture, is what reads
			// these values as written.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |4|99999|False|True|Trach w MV 96+ hrs or PDX exc face, mouth & neck w/o maj O.R.|11.421879896566669|          |0.0       |False");
			// The first row, the heart transplant with MCC, carries the largest weight in the
			// table at about 23.11. The normal newborn row near the end has the smallest non-zero
			// weight, at about 0.158. Non-zero weights therefore span a factor of roughly 146.
			// Only the last two rows go lower, with a weight of zero; code that takes ratios of
			// weights or divides by them has to allow for that.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |5|99999|False|True|Liver transplant w MCC or intestinal transplant|10.611987861933333|          |0.0       |False");
			// This row and the one before it form a two-row family split only by MCC. The weight
			// drops from about 10.612 to about 7.256, a difference of 3.356; the row with MCC is
			// about 1.46 times the row without. The split is expressed only in the description
			// text. No separate field records the MCC or CC level, so a consumer has to read the
			// description to tell such rows apart.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |6|99999|False|True|Liver transplant w/o MCC|7.256152799283333|          |0.0       |False");
			// Lung transplant, like the simultaneous pancreas/kidney, bone marrow and pancreas
			// transplant rows after it, stands alone with no "w MCC", "w CC" or "w/o" suffix.
			// Families in this table therefore come in sizes of one, two, three or more rows. A
			// consumer must not assume that every code belongs to a fixed triple.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |7|99999|False|True|Lung transplant|8.4002012456833342|          |0.0       |False");
			// In every row of the table, the sixth and seventh fields are opposite: either
			// "False|True" or "True|False", never both the same. They are written as "True" and
			// "False" with a capital first letter, which is the form Boolean.ToString produces.
			// bool.Parse also accepts them, because it ignores case.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |8|99999|False|True|Simultaneous pancreas/kidney transplant|5.1725779103500003|          |0.0       |False");
			// The fourth field is written without zero padding, so comparing codes as strings
			// misorders them: ordinally, "10" sorts before "9", and "113" before "20". Parse the
			// field to an integer before any sort or range test. Once parsed, the codes in this
			// table rise strictly from each row to the next, with no repeats.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |9|99999|False|True|Bone marrow transplant|6.4842111908666666|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |10|99999|False|True|Pancreas transplant|3.890182594183333|          |0.0       |False");
			// Description text is kept exactly as typed, including "face,mouth" with no space
			// after the comma and the mix of "w", "w/o" and "&". Any lookup or join on the
			// description must use the exact text. Trimming, re-spacing or changing case would
			// make such a match fail.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |11|99999|False|True|Tracheostomy for face,mouth & neck diagnoses w MCC|4.1482103087833329|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |12|99999|False|True|Tracheostomy for face,mouth & neck diagnoses w CC|3.2472479888499999|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |13|99999|False|True|Tracheostomy for face,mouth & neck diagnoses w/o CC/MCC|2.6760318479333334|          |0.0       |False");

			// The fifth field changes here from "99999" to "01", a two-digit value with a leading
			// zero. As strings, "01" and "1" are not equal, although both parse to the integer 1.
			// The fourth field jumps from 13 to 20, so codes are not contiguous. A consumer must
			// not treat a row's position in the list as its code.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |20|01|False|True|Intracranial vascular procedures w PDX hemorrhage w MCC|7.7072767117499996|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |21|01|False|True|Intracranial vascular procedures w PDX hemorrhage w CC|6.7020990309666661|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |22|01|False|True|Intracranial vascular procedures w PDX hemorrhage w/o CC/MCC|5.6085271964499999|          |0.0       |False");
			// Codes 23 and 24 form a pair split only by MCC, with weights of about 4.704 and
			// 3.898. The gap is roughly 0.81 and the ratio about 1.21. Wording such as "acute
			// complex CNS PDX" and "chemo implant" is kept as abbreviated in the source text and
			// is carried through unchanged.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |23|01|False|True|Cranio w major dev impl/acute complex CNS PDX w MCC or chemo implant|4.7036202298985446|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |24|01|False|True|Cranio w major dev impl/acute complex CNS PDX w/o MCC|3.8977919231842164|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |25|01|False|True|Craniotomy & endovascular intracranial procedures w MCC|4.2362017281812978|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |26|01|False|True|Craniotomy & endovascular intracranial procedures w CC|3.1581677452628147|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |27|01|False|True|Craniotomy & endovascular intracranial procedures w/o CC/MCC|2.3258787548810984|          |0.0       |False");
			// Codes 28 to 30 show the usual three-level split. Spinal procedures fall from about
			// 4.234 with MCC, to 2.836 with CC, to 1.762 without either. Each step removes roughly
			// a third of the weight, so the row with MCC is about 2.4 times the row without.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |28|01|False|True|Spinal procedures w MCC|4.2338574540313401|          |0.0       |False");
			// The CC row's description adds "or spinal neurostimulators", a second qualifying
			// condition that appears only in the text. The sixth and seventh fields stay
			// "False|True", as for its neighbours. Code that needs to distinguish such extra
			// conditions can find them only by reading the description.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |29|01|False|True|Spinal procedures w CC or spinal neurostimulators|2.8355978628178056|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |30|01|False|True|Spinal procedures w/o CC/MCC|1.7616702813081297|          |0.0       |False");
			// Ventricular shunt procedures step down from about 3.223 with MCC to 1.934 with CC
			// and 1.428 without. The first drop, of about 1.29, is much larger than the second, of
			// about 0.51. Gaps between family members are therefore not uniform and cannot be
			// derived from one another.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |31|01|False|True|Ventricular shunt procedures w MCC|3.2225609257096703|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |32|01|False|True|Ventricular shunt procedures w CC|1.9342464161419852|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |33|01|False|True|Ventricular shunt procedures w/o CC/MCC|1.4281062003252631|          |0.0       |False");
			// Carotid artery stent weights, about 2.544, 1.900 and 1.698, sit much closer together
			// at the bottom than at the top. The drop from CC to none is only about 0.20. The
			// written digits end in patterns such as "…9997" and "…6664", which parse to ordinary
			// doubles; the weights are not rounded to any fixed number of decimals.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |34|01|False|True|Carotid artery stent procedure w MCC|2.5437759239499997|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |35|01|False|True|Carotid artery stent procedure w CC|1.8995740629166664|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |36|01|False|True|Carotid artery stent procedure w/o CC/MCC|1.6977185186666666|          |0.0       |False");
			// Extracranial procedures run from about 2.263 to 1.469 to 1.091. Even the lowest
			// member is still above 1.0. Surgical families in group "01" all stay above 1.0, but
			// that does not hold across the whole table, so a weight of 1.0 cannot be used to tell
			// one flag pattern from the other.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |37|01|False|True|Extracranial procedures w MCC|2.2629828356388444|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |38|01|False|True|Extracranial procedures w CC|1.4686245778624154|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |39|01|False|True|Extracranial procedures w/o CC/MCC|1.0909118250854268|          |0.0       |False");
			// Code 41 continues the peripheral nerve family with "w CC or periph neurostim", again
			// carrying an alternative condition only in the text. With weights of about 3.255,
			// 2.359 and 1.871, this family ends the "False|True" rows of group "01".
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |40|01|False|True|Periph/cranial nerve & other nerv syst proc w MCC|3.2549643414339204|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |41|01|False|True|Periph/cranial nerve & other nerv syst proc w CC or periph neurostim|2.3594999859569086|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |42|01|False|True|Periph/cranial nerve & other nerv syst proc w/o CC/MCC|1.8709761223121111|          |0.0       |False");
			// The flags flip from "False|True" to "True|False" at code 52, inside group "01". In
			// every group of this table that has both patterns, all "False|True" rows come first,
			// followed by all "True|False" rows. Codes jump from 42 to 52 at the switch, which
			// leaves another gap in the numbering.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |52|01|True|False|Spinal disorders & injuries w CC/MCC|1.4328896345749189|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |53|01|True|False|Spinal disorders & injuries w/o CC/MCC|1.1171861207333333|          |0.0       |False");
			// Nervous system neoplasms form a pair split only by MCC, with weights of about 1.423
			// and 1.121. The ratio is about 1.27, much flatter than the surgical families before
			// the switch. Within group "01", "True|False" rows carry smaller weights on the whole
			// than "False|True" rows, though exceptions follow.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |54|01|True|False|Nervous system neoplasms w MCC|1.4227804834055302|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |55|01|True|False|Nervous system neoplasms w/o MCC|1.1212884279480511|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |56|01|True|False|Degenerative nervous system disorders w MCC|1.2820498179499999|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |57|01|True|False|Degenerative nervous system disorders w/o MCC|0.89512584576391219|          |0.0       |False");
			// Multiple sclerosis rows step from about 1.267 to 0.923 to 0.816. The weight drops
			// below 1.0 at the CC level. Values under 1.0 appear throughout the table, so a
			// consumer cannot treat 1.0 as a floor or use it as a default for missing data.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |58|01|True|False|Multiple sclerosis & cerebellar ataxia w MCC|1.2669414000999999|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |59|01|True|False|Multiple sclerosis & cerebellar ataxia w CC|0.92256077253333335|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |60|01|True|False|Multiple sclerosis & cerebellar ataxia w/o CC/MCC|0.81604691638333338|          |0.0       |False");
			// Acute ischemic stroke with a thrombolytic agent falls from about 2.554 to 2.089 to
			// 1.864. Even the row without CC/MCC is higher than most "True|False" rows in group
			// "01". Weight depends on the case described, not on whether the sixth or seventh
			// field is set.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |61|01|True|False|Acute ischemic stroke w use of thrombolytic agent w MCC|2.5540910829000003|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |62|01|True|False|Acute ischemic stroke w use of thrombolytic agent w CC|2.0885640087166664|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |63|01|True|False|Acute ischemic stroke w use of thrombolytic agent w/o CC/MCC|1.8641838854999997|          |0.0       |False");
			// Intracranial hemorrhage or cerebral infarction rows weigh about 1.547, 1.190 and
			// 1.030. The gap from MCC to CC, about 0.357, is more than double the gap from CC to
			// none, about 0.160.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |64|01|True|False|Intracranial hemorrhage or cerebral infarction w MCC|1.5470175265603543|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |65|01|True|False|Intracranial hemorrhage or cerebral infarction w CC|1.1900685369357427|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |66|01|True|False|Intracranial hemorrhage or cerebral infarction w/o CC/MCC|1.0302768645166667|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |67|01|True|False|Nonspecific cva & precerebral occlusion w/o infarct w MCC|1.2193651509166665|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |68|01|True|False|Nonspecific cva & precerebral occlusion w/o infarct w/o MCC|0.91306322346666668|          |0.0       |False");
			// Transient ischemia is a single row, with no MCC or CC variants, and a weight of
			// about 0.734. It sits between two families and keeps the strict rise of the code
			// column, 68 to 69 to 70. Such single rows need no companion rows in a consumer's
			// grouping logic.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |69|01|True|False|Transient ischemia|0.73394187168333325|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |70|01|True|False|Nonspecific cerebrovascular disorders w MCC|1.6211897368022963|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |71|01|True|False|Nonspecific cerebrovascular disorders w CC|1.2522265875527161|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |72|01|True|False|Nonspecific cerebrovascular disorders w/o CC/MCC|0.95862342118393762|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |73|01|True|False|Cranial & peripheral nerve disorders w MCC|1.1717046712247672|          |0.0       |False");
			// Cranial and peripheral nerve disorders form an MCC-only pair, about 1.172 and 0.895.
			// From here the table mixes pairs, triples and single rows within one group. The
			// family structure therefore has to be read from the descriptions rather than inferred
			// from the codes.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |74|01|True|False|Cranial & peripheral nerve disorders w/o MCC|0.89544477317107196|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |75|01|True|False|Viral meningitis w CC/MCC|1.5368822727666669|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |76|01|True|False|Viral meningitis w/o CC/MCC|1.1439022269333332|          |0.0       |False");
			// This weight, "1.46111634555", has only eleven decimal digits, while most rows have
			// fifteen or more. Parsing handles both the same way. The shorter form means digit
			// count cannot be used to validate a row or to detect truncation.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |77|01|True|False|Hypertensive encephalopathy w MCC|1.46111634555|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |78|01|True|False|Hypertensive encephalopathy w CC|1.0996087696333334|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |79|01|True|False|Hypertensive encephalopathy w/o CC/MCC|0.98391246768333307|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |80|01|True|False|Nontraumatic stupor & coma w MCC|0.90142441779999993|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |81|01|True|False|Nontraumatic stupor & coma w/o MCC|0.71605431181666668|          |0.0       |False");
			// The descriptions "coma >1 hr" and, earlier, "coma >1 hr w/o CC/MCC" contain '>' and
			// '<'. Like '&', these characters are ordinary inside a .NET string. Any code that
			// writes descriptions into XML or HTML has to escape them, or the markup will break.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |82|01|True|False|Traumatic stupor & coma, coma >1 hr w MCC|1.6724077686166665|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |83|01|True|False|Traumatic stupor & coma, coma >1 hr w CC|1.3328062776833334|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |84|01|True|False|Traumatic stupor & coma, coma >1 hr w/o CC/MCC|1.11057588225|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |85|01|True|False|Traumatic stupor & coma, coma <1 hr w MCC|1.6945893754555863|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |86|01|True|False|Traumatic stupor & coma, coma <1 hr w CC|1.233710510374836|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |87|01|True|False|Traumatic stupor & coma, coma <1 hr w/o CC/MCC|0.92345091633885057|          |0.0       |False");
			// The concussion rows, about 1.297, 0.948 and 0.740, keep the three-level pattern at
			// the low end of the scale. With CC or without CC/MCC, both weights are below 1.0.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |88|01|True|False|Concussion w MCC|1.2968028625502945|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |89|01|True|False|Concussion w CC|0.94790868163646436|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |90|01|True|False|Concussion w/o CC/MCC|0.74049050415992013|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |91|01|True|False|Other disorders of nervous system w MCC|1.3242331479645122|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |92|01|True|False|Other disorders of nervous system w CC|0.95286816030680954|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |93|01|True|False|Other disorders of nervous system w/o CC/MCC|0.77098608142764091|          |0.0       |False");
			// Bacterial and tuberculous infections of the nervous system weigh about 3.150, 2.568
			// and 2.348. The lowest of these, without CC/MCC, is still higher than several
			// "False|True" families in the same group, such as extracranial procedures at 1.091.
			// Sorting by flags does not sort by weight.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |94|01|True|False|Bacterial & tuberculous infections of nervous system w MCC|3.1498912093666664|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |95|01|True|False|Bacterial & tuberculous infections of nervous system w CC|2.5679046866333333|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |96|01|True|False|Bacterial & tuberculous infections of nervous system w/o CC/MCC|2.3481776977166664|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |97|01|True|False|Non-bacterial infect of nervous sys exc viral meningitis w MCC|2.6664570022833334|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |98|01|True|False|Non-bacterial infect of nervous sys exc viral meningitis w CC|2.0568429937499997|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |99|01|True|False|Non-bacterial infect of nervous sys exc viral meningitis w/o CC/MCC|1.8176515778000002|          |0.0       |False");
			// Seizures form an MCC-only pair, about 1.250 and 0.826, with the MCC row about 1.51
			// times the other. That weight is written "1.2500036435367217", so it is not exactly
			// 1.25. Comparing it for equality with a rounded constant would fail.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |100|01|True|False|Seizures w MCC|1.2500036435367217|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |101|01|True|False|Seizures w/o MCC|0.82581080617356073|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |102|01|True|False|Headaches w MCC|0.87096069716015467|          |0.0       |False");
			// Headaches without MCC, at about 0.668, is the smallest weight in group "01". The
			// group's weights run from about 7.707 for intracranial vascular procedures with
			// hemorrhage and MCC down to this value, a span of roughly 11.5 to 1.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |103|01|True|False|Headaches w/o MCC|0.66768786068165553|          |0.0       |False");

			// Group "02" starts at code 113, after a jump from 106. The blank line before this row
			// only separates groups visually for readers. It changes nothing in the list: rows are
			// appended in source order, and their index in the returned list follows that order
			// alone.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |113|02|False|True|Orbital procedures w CC/MCC|1.4140873364166664|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |114|02|False|True|Orbital procedures w/o CC/MCC|1.0291554410833332|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |115|02|False|True|Extraocular procedures except orbit|1.1184738646000001|          |0.0       |False");
			// Intraocular procedures carry "False|True" flags, like other procedure-style rows,
			// yet weigh only about 0.889 and 0.709. Rows with "False|True" are therefore not
			// guaranteed to weigh more than 1.0, and a weight test cannot stand in for reading the
			// flags.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |116|02|False|True|Intraocular procedures w CC/MCC|0.88914817799110635|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |117|02|False|True|Intraocular procedures w/o CC/MCC|0.70939736541734189|          |0.0       |False");
			// The switch to "True|False" comes at code 121 in group "02", after a gap from 117.
			// Group "02" has only ten rows in all, five of each flag pattern, with weights between
			// about 0.660 and 1.414.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |121|02|True|False|Acute major eye infections w CC/MCC|0.88004119133333325|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |122|02|True|False|Acute major eye infections w/o CC/MCC|0.66079629309999988|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |123|02|True|False|Neurological eye disorders|0.72243748353333337|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |124|02|True|False|Other disorders of the eye w MCC|0.93082728304042495|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |125|02|True|False|Other disorders of the eye w/o MCC|0.67921667479958647|          |0.0       |False");

			// Group "03" starts at code 129, whose description ends "or major device". Here a
			// two-row family is split on "CC/MCC" together, rather than on MCC alone, with weights
			// of about 1.799 and 1.399.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |129|03|False|True|Major head & neck procedures w CC/MCC or major device|1.7991653614666667|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |130|03|False|True|Major head & neck procedures w/o CC/MCC|1.3986918828999999|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |131|03|False|True|Cranial/facial procedures w CC/MCC|1.6299901645452968|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |132|03|False|True|Cranial/facial procedures w/o CC/MCC|1.2054022250465608|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |133|03|False|True|Other ear, nose, mouth & throat O.R. procedures w CC/MCC|1.4331212077930533|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |134|03|False|True|Other ear, nose, mouth & throat O.R. procedures w/o CC/MCC|0.947356790147728|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |135|03|False|True|Sinus & mastoid procedures w CC/MCC|1.5318340724999999|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |136|03|False|True|Sinus & mastoid procedures w/o CC/MCC|1.1093843145|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |137|03|False|True|Mouth procedures w CC/MCC|1.2676683720061757|          |0.0       |False");
			// Mouth procedures without CC/MCC, at about 0.84736, and salivary gland procedures, at
			// about 0.84698, differ by only about 0.00038. Rounding weights to two decimals for
			// display would show both as 0.85. Any comparison or sort on weight should use the
			// full parsed value.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |138|03|False|True|Mouth procedures w/o CC/MCC|0.84735561000075676|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |139|03|False|True|Salivary gland procedures|0.84697754451777785|          |0.0       |False");
			// The flags switch at code 146 in group "03", after a gap from 139. The first
			// "True|False" family here, ear, nose, mouth and throat malignancy, weighs about
			// 1.773, 1.218 and 1.007.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |146|03|True|False|Ear, nose, mouth & throat malignancy w MCC|1.7734420600499998|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |147|03|True|False|Ear, nose, mouth & throat malignancy w CC|1.2181763506333332|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |148|03|True|False|Ear, nose, mouth & throat malignancy w/o CC/MCC|1.0070423274166669|          |0.0       |False");
			// Dysequilibrium, at about 0.615, is a single row with no variants. It is the smallest
			// weight in group "03".
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |149|03|True|False|Dysequilibrium|0.61535266278333334|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |150|03|True|False|Epistaxis w MCC|0.99159649365000002|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |151|03|True|False|Epistaxis w/o MCC|0.62268547766666671|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |152|03|True|False|Otitis media & URI w MCC|0.81602080683029543|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |153|03|True|False|Otitis media & URI w/o MCC|0.62072131996482538|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |154|03|True|False|Nasal trauma & deformity w MCC|1.1293619477579424|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |155|03|True|False|Nasal trauma & deformity w CC|0.86296687155741147|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |156|03|True|False|Nasal trauma & deformity w/o CC/MCC|0.74118752795881848|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |157|03|True|False|Dental & Oral Diseases w MCC|1.1909351953462037|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |158|03|True|False|Dental & Oral Diseases w CC|0.86530352400429811|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |159|03|True|False|Dental & Oral Diseases w/o CC/MCC|0.7360732959748002|          |0.0       |False");

			// Group "04" starts at code 163 with major chest procedures at about 4.045, 2.808 and
			// 2.411. The drop from CC to none, about 0.40, is much smaller than the drop from MCC
			// to CC, about 1.24.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |163|04|False|True|Major chest procedures w MCC|4.0452323115333328|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |164|04|False|True|Major chest procedures w CC|2.8080728778833333|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |165|04|False|True|Major chest procedures w/o CC/MCC|2.4106252876166669|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |166|04|False|True|Other resp system O.R. procedures w MCC|3.2676729623565399|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |167|04|False|True|Other resp system O.R. procedures w CC|2.4150969525224886|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |168|04|False|True|Other resp system O.R. procedures w/o CC/MCC|1.8180734791384139|          |0.0       |False");
			// The flags switch at code 175 in group "04", after a gap from 168. Pulmonary embolism
			// is split only by MCC, at about 1.415 and 1.158.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |175|04|True|False|Pulmonary embolism w MCC|1.4151737783333331|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |176|04|True|False|Pulmonary embolism w/o MCC|1.15799274675|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |177|04|True|False|Respiratory infections & inflammations w MCC|1.844388430397885|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |178|04|True|False|Respiratory infections & inflammations w CC|1.5635849573224152|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |179|04|True|False|Respiratory infections & inflammations w/o CC/MCC|1.275363780602778|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |180|04|True|False|Respiratory neoplasms w MCC|1.5549832380886879|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |181|04|True|False|Respiratory neoplasms w CC|1.3126391705879321|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |182|04|True|False|Respiratory neoplasms w/o CC/MCC|1.1455021557166667|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |183|04|True|False|Major chest trauma w MCC|1.266420124279219|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |184|04|True|False|Major chest trauma w CC|0.96113680704172921|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |185|04|True|False|Major chest trauma w/o CC/MCC|0.72982473470174891|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |186|04|True|False|Pleural effusion w MCC|1.4541553135494114|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |187|04|True|False|Pleural effusion w CC|1.1946904784729515|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |188|04|True|False|Pleural effusion w/o CC/MCC|0.97452735612306385|          |0.0       |False");
			// Pulmonary edema and respiratory failure, at about 1.366, is a single row with no MCC
			// or CC variants, even though neighbouring respiratory diagnoses come in triples.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |189|04|True|False|Pulmonary edema & respiratory failure|1.3660498873977818|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |190|04|True|False|Chronic obstructive pulmonary disease w MCC|1.1138450428899089|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |191|04|True|False|Chronic obstructive pulmonary disease w CC|0.94052029059999998|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |192|04|True|False|Chronic obstructive pulmonary disease w/o CC/MCC|0.81448118993532259|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |193|04|True|False|Simple pneumonia & pleurisy w MCC|1.2505118403602205|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |194|04|True|False|Simple pneumonia & pleurisy w CC|1.0234515952326499|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |195|04|True|False|Simple pneumonia & pleurisy w/o CC/MCC|0.83976613467150107|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |196|04|True|False|Interstitial lung disease w MCC|1.3781417348730203|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |197|04|True|False|Interstitial lung disease w CC|1.1458130723025111|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |198|04|True|False|Interstitial lung disease w/o CC/MCC|0.96539309909356075|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |199|04|True|False|Pneumothorax w MCC|1.4699079291045845|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |200|04|True|False|Pneumothorax w CC|1.0753460254474252|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |201|04|True|False|Pneumothorax w/o CC/MCC|0.85876129367703613|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |202|04|True|False|Bronchitis & asthma w CC/MCC|0.78411442387549579|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |203|04|True|False|Bronchitis & asthma w/o CC/MCC|0.62516375768363974|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |204|04|True|False|Respiratory signs & symptoms|0.66580721860954495|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |205|04|True|False|Other respiratory system diagnoses w MCC|1.0636134999964608|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |206|04|True|False|Other respiratory system diagnoses w/o MCC|0.78475299443574831|          |0.0       |False");
			// The ventilator pair is split by duration, "96+ hours" against "<96 hours", rather
			// than by MCC or CC. The weights are about 5.123 and 2.246, a ratio of roughly 2.28.
			// These are the two largest weights among the "True|False" rows of group "04".
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |207|04|True|False|Respiratory system diagnosis w ventilator support 96+ hours|5.1230969762451597|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |208|04|True|False|Respiratory system diagnosis w ventilator support <96 hours|2.2463082000519141|          |0.0       |False");

			// Group "05" starts at code 215 with a single row weighing about 12.002, the largest
			// in the group. The next largest in group "05", about 9.304, belongs to the cardiac
			// valve family that follows.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |215|05|False|True|Other heart assist system implant|12.001648166749998|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |216|05|False|True|Cardiac valve & oth maj cardiothoracic proc w card cath w MCC|9.3040317389666676|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |217|05|False|True|Cardiac valve & oth maj cardiothoracic proc w card cath w CC|7.5812845075333346|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |218|05|False|True|Cardiac valve & oth maj cardiothoracic proc w card cath w/o CC/MCC|6.8595250891999999|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |219|05|False|True|Cardiac valve & oth maj cardiothoracic proc w/o card cath w MCC|7.207231949833333|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |220|05|False|True|Cardiac valve & oth maj cardiothoracic proc w/o card cath w CC|5.7277867444333337|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |221|05|False|True|Cardiac valve & oth maj cardiothoracic proc w/o card cath w/o CC/MCC|5.2463325525833335|          |0.0       |False");
			// The four cardiac defibrillator rows with cardiac catheterization split on two
			// conditions at once. With AMI/HF/shock they weigh about 8.023 with MCC and 6.881
			// without; without AMI/HF/shock, 7.318 and 6.296. The third row therefore outweighs
			// the second. Weights within a block are not in descending order, so their order
			// cannot be assumed from position.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |222|05|False|True|Cardiac defib implant w cardiac cath w AMI/HF/shock w MCC|8.0233506803499992|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |223|05|False|True|Cardiac defib implant w cardiac cath w AMI/HF/shock w/o MCC|6.8808777006333335|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |224|05|False|True|Cardiac defib implant w cardiac cath w/o AMI/HF/shock w MCC|7.3177951646666664|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |225|05|False|True|Cardiac defib implant w cardiac cath w/o AMI/HF/shock w/o MCC|6.295588347233334|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |226|05|False|True|Cardiac defibrillator implant w/o cardiac cath w MCC|5.9123396272666664|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |227|05|False|True|Cardiac defibrillator implant w/o cardiac cath w/o MCC|5.041140088883334|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |228|05|False|True|Other cardiothoracic procedures w MCC|6.7399630295833326|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |229|05|False|True|Other cardiothoracic procedures w CC|5.3190616594666658|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |230|05|False|True|Other cardiothoracic procedures w/o CC/MCC|4.7846911106833332|          |0.0       |False");
			// Coronary bypass with PTCA forms an MCC-only pair, about 7.299 and 6.195. Its written
			// weight "6.1947306966500015" ends in a stray "15" beyond the meaningful digits; it
			// still parses as an ordinary double close to 6.1947.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |231|05|False|True|Coronary bypass w PTCA w MCC|7.2993457015333316|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |232|05|False|True|Coronary bypass w PTCA w/o MCC|6.1947306966500015|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |233|05|False|True|Coronary bypass w cardiac cath w MCC|6.4495793587792978|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |234|05|False|True|Coronary bypass w cardiac cath w/o MCC|4.9215791683746577|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |235|05|False|True|Coronary bypass w/o cardiac cath w MCC|5.1380516339244426|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |236|05|False|True|Coronary bypass w/o cardiac cath w/o MCC|3.7306771555799161|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |237|05|False|True|Major cardiovasc procedures w MCC or thoracic aortic anuerysm repair|4.4954177876314407|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |238|05|False|True|Major cardiovasc procedures w/o MCC|3.1891162374255604|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |239|05|False|True|Amputation for circ sys disorders exc upper limb & toe w MCC|3.9453886077666667|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |240|05|False|True|Amputation for circ sys disorders exc upper limb & toe w CC|2.9983001681666668|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |241|05|False|True|Amputation for circ sys disorders exc upper limb & toe w/o CC/MCC|2.4709237709166665|          |0.0       |False");
			// Permanent cardiac pacemaker implants step from about 3.259 to 2.548 to 2.137. Each
			// step removes a smaller amount, about 0.71 and then 0.41.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |242|05|False|True|Permanent cardiac pacemaker implant w MCC|3.2586187772673201|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |243|05|False|True|Permanent cardiac pacemaker implant w CC|2.5483013629552751|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |244|05|False|True|Permanent cardiac pacemaker implant w/o CC/MCC|2.1366873280892875|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |245|05|False|True|AICD lead & generator procedures|3.107341573716667|          |0.0       |False");
			// Drug-eluting stent procedures form a pair whose upper row is qualified "w MCC or 4+
			// vessels/stents", with weights of about 2.905 and 2.125. As elsewhere, the
			// alternative condition exists only in the description.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |246|05|False|True|Perc cardiovasc proc w drug-eluting stent w MCC or 4+ vessels/stents|2.904589056779689|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |247|05|False|True|Perc cardiovasc proc w drug-eluting stent w/o MCC|2.1254711080613555|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |248|05|False|True|Perc cardiovasc proc w non-drug-eluting stent w MCC or 4+ ves/stents|2.5179963122606992|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |249|05|False|True|Perc cardiovasc proc w non-drug-eluting stent w/o MCC|1.8124223156348802|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |250|05|False|True|Perc cardiovasc proc w/o coronary artery stent or AMI w MCC|2.4869788735088436|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |251|05|False|True|Perc cardiovasc proc w/o coronary artery stent or AMI w/o MCC|1.7479910388969611|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |252|05|False|True|Other vascular procedures w MCC|2.7563539448311429|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |253|05|False|True|Other vascular procedures w CC|2.2535528553449105|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |254|05|False|True|Other vascular procedures w/o CC/MCC|1.6785885584789322|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |255|05|False|True|Upper limb & toe amputation for circ system disorders w MCC|2.1486185018666664|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |256|05|False|True|Upper limb & toe amputation for circ system disorders w CC|1.6847048661000001|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |257|05|False|True|Upper limb & toe amputation for circ system disorders w/o CC/MCC|1.3990417924500005|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |258|05|False|True|Cardiac pacemaker device replacement w MCC|2.2926368232166667|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |259|05|False|True|Cardiac pacemaker device replacement w/o MCC|1.6552592657833332|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |260|05|False|True|Cardiac pacemaker revision except device replacement w MCC|2.1625013021999999|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |261|05|False|True|Cardiac pacemaker revision except device replacement w CC|1.3211811873166668|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |262|05|False|True|Cardiac pacemaker revision except device replacement w/o CC/MCC|1.1245476479000001|          |0.0       |False");
			// Vein ligation and stripping, at about 1.498, and other circulatory system O.R.
			// procedures, at about 2.484, are single rows. They close the "False|True" part of
			// group "05" at code 264.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |263|05|False|True|Vein ligation & stripping|1.4976738052499998|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |264|05|False|True|Other circulatory system O.R. procedures|2.483953955383333|          |0.0       |False");
			// The flags switch at code 280 in group "05", after the gap from 264. Acute myocardial
			// infarction "discharged alive" weighs about 1.739, 1.313 and 1.062. A separate
			// "expired" family follows with its own three weights, so the same diagnosis text can
			// head two families.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |280|05|True|False|Acute myocardial infarction, discharged alive w MCC|1.7391357678518311|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |281|05|True|False|Acute myocardial infarction, discharged alive w CC|1.3125880551873155|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |282|05|True|False|Acute myocardia infarction, discharged alive w/o CC/MCC|1.061748530699141|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |283|05|True|False|Acute myocardial infarction, expired w MCC|1.5786504235166665|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |284|05|True|False|Acute myocardial infarction, expired w CC|1.2073977039999999|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |285|05|True|False|Acute myocardial infarction, expired w/o CC/MCC|1.0420518462166668|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |286|05|True|False|Circulatory disorders except AMI, w card cath w MCC|1.6666561933054425|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |287|05|True|False|Circulatory disorders except AMI, w card cath w/o MCC|1.1412176332301422|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |288|05|True|False|Acute & subacute endocarditis w MCC|2.9143417041666666|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |289|05|True|False|Acute & subacute endocarditis w CC|2.3075331479500001|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |290|05|True|False|Acute & subacute endocarditis w/o CC/MCC|1.9733175100833331|          |0.0       |False");
			// Worked example of a three-level family: heart failure and shock weighs about 1.2585
			// with MCC, 1.0134 with CC and 0.8765 without. The drops are about 0.245 and 0.137,
			// and the MCC row is about 1.44 times the row without.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |291|05|True|False|Heart failure & shock w MCC|1.2585011309359198|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |292|05|True|False|Heart failure & shock w CC|1.0133765181659502|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |293|05|True|False|Heart failure & shock w/o CC/MCC|0.87647683950456934|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |294|05|True|False|Deep vein thrombophlebitis w CC/MCC|0.8664617661666667|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |295|05|True|False|Deep vein thrombophlebitis w/o CC/MCC|0.69496736398333314|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |296|05|True|False|Cardiac arrest, unexplained w MCC|1.1144430577166666|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |297|05|True|False|Cardiac arrest, unexplained w CC|0.84896093883333323|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |298|05|True|False|Cardiac arrest, unexplained w/o CC/MCC|0.72073724753333335|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |299|05|True|False|Peripheral vascular disorders w MCC|1.2219608845509611|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |300|05|True|False|Peripheral vascular disorders w CC|0.94511406510613838|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |301|05|True|False|Peripheral vascular disorders w/o CC/MCC|0.71830086774747082|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |302|05|True|False|Atherosclerosis w MCC|0.82360498139762361|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |303|05|True|False|Atherosclerosis w/o MCC|0.60552320046905872|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |304|05|True|False|Hypertension w MCC|0.83118919901666688|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |305|05|True|False|Hypertension w/o MCC|0.59424478975000006|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |306|05|True|False|Cardiac congenital & valvular disorders w MCC|1.2007418221251489|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |307|05|True|False|Cardiac congenital & valvular disorders w/o MCC|0.82240189113414297|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |308|05|True|False|Cardiac arrhythmia & conduction disorders w MCC|1.084124829787348|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |309|05|True|False|Cardiac arrhythmia & conduction disorders w CC|0.82331950500836171|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |310|05|True|False|Cardiac arrhythmia & conduction disorders w/o CC/MCC|0.6438771771961469|          |0.0       |False");
			// Angina pectoris is written "0.51182922500000005". The trailing "00000005" lies
			// beyond the precision of a double, so double.Parse rounds the value to the nearest
			// double, while decimal.Parse keeps every written digit. Converting the parsed value
			// back to text may not reproduce the original string.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |311|05|True|False|Angina pectoris|0.51182922500000005|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |312|05|True|False|Syncope & collapse|0.71971520619067508|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |313|05|True|False|Chest pain|0.54887899675318119|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |314|05|True|False|Other circulatory system diagnoses w MCC|1.5605737578066676|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |315|05|True|False|Other circulatory system diagnoses w CC|1.1719880621050849|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |316|05|True|False|Other circulatory system diagnoses w/o CC/MCC|0.90748128162810326|          |0.0       |False");

			// Group "06" starts at code 326. Stomach, esophageal and duodenal procedures weigh
			// about 5.166, 3.294 and 1.802, so the MCC row is about 2.87 times the row without,
			// one of the steepest three-level ratios in this group.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |326|06|False|True|Stomach, esophageal & duodenal proc w MCC|5.1659770890177583|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |327|06|False|True|Stomach, esophageal & duodenal proc w CC|3.2940534069409555|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |328|06|False|True|Stomach, esophageal & duodenal proc w/o CC/MCC|1.8016851791613369|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |329|06|False|True|Major small & large bowel procedures w MCC|4.5058672091802094|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |330|06|False|True|Major small & large bowel procedures w CC|2.8935163192610407|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |331|06|False|True|Major small & large bowel procedures w/o CC/MCC|1.8415417773840776|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |332|06|False|True|Rectal resection w MCC|3.713864182563575|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |333|06|False|True|Rectal resection w CC|2.578746099130437|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |334|06|False|True|Rectal resection w/o CC/MCC|1.7856381551051745|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |335|06|False|True|Peritoneal adhesiolysis w MCC|3.4784614655044868|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |336|06|False|True|Peritoneal adhesiolysis w CC|2.4776198607385091|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |337|06|False|True|Peritoneal adhesiolysis w/o CC/MCC|1.6984094926277762|          |0.0       |False");
			// Appendectomy rows come in two triples, split by "w" or "w/o complicated principal
			// diag" and then by MCC/CC, giving six rows. Their weights run from about 2.725 down
			// to 0.989. With complication and without CC/MCC, at 1.385, this row outweighs the
			// uncomplicated row with CC, at 1.356, though only narrowly.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |338|06|False|True|Appendectomy w complicated principal diag w MCC|2.7253508625376823|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |339|06|False|True|Appendectomy w complicated principal diag w CC|1.9804788837933391|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |340|06|False|True|Appendectomy w complicated principal diag w/o CC/MCC|1.3849347035020236|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |341|06|False|True|Appendectomy w/o complicated principal diag w MCC|1.882353260798906|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |342|06|False|True|Appendectomy w/o complicated principal diag w CC|1.3562423949483158|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |343|06|False|True|Appendectomy w/o complicated principal diag w/o CC/MCC|0.98868778534681245|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |344|06|False|True|Minor small & large bowel procedures w MCC|2.5156298175322069|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |345|06|False|True|Minor small & large bowel procedures w CC|1.7028072548310802|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |346|06|False|True|Minor small & large bowel procedures w/o CC/MCC|1.2617053352852068|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |347|06|False|True|Anal & stomal procedures w MCC|1.7658476160390104|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |348|06|False|True|Anal & stomal procedures w CC|1.2781149178615658|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |349|06|False|True|Anal & stomal procedures w/o CC/MCC|0.86288079614061775|          |0.0       |False");
			// Inguinal and femoral hernia procedures weigh about 1.833, 1.245 and 0.897, and the
			// other hernia family that follows weighs about 2.024, 1.409 and 1.015. The two
			// families are set apart only by their description text.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |350|06|False|True|Inguinal & femoral hernia procedures w MCC|1.8329861698680185|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |351|06|False|True|Inguinal & femoral hernia procedures w CC|1.2448904322664749|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |352|06|False|True|Inguinal & femoral hernia procedures w/o CC/MCC|0.8967170712410546|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |353|06|False|True|Hernia procedures except inguinal & femoral w MCC|2.0240925588723133|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |354|06|False|True|Hernia procedures except inguinal & femoral w CC|1.4092458448142346|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |355|06|False|True|Hernia procedures except inguinal & femoral w/o CC/MCC|1.0147409884902765|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |356|06|False|True|Other digestive system O.R. procedures w MCC|3.3790009747594247|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |357|06|False|True|Other digestive system O.R. procedures w CC|2.4946399173974063|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |358|06|False|True|Other digestive system O.R. procedures w/o CC/MCC|1.7333165133520081|          |0.0       |False");
			// The flags switch at code 368 in group "06", after a gap from 358. Major esophageal
			// disorders weigh about 1.379, 1.084 and 0.956, and the last of these is written with
			// a trailing "0000005".
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |368|06|True|False|Major esophageal disorders w MCC|1.3788111566999999|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |369|06|True|False|Major esophageal disorders w CC|1.0839047596166667|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |370|06|True|False|Major esophageal disorders w/o CC/MCC|0.95576972950000005|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |371|06|True|False|Major gastrointestinal disorders & peritoneal infections w MCC|1.6263287002811688|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |372|06|True|False|Major gastrointestinal disorders & peritoneal infections w CC|1.3058983675807698|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |373|06|True|False|Major gastrointestinal disorders & peritoneal infections w/o CC/MCC|1.1108732283666665|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |374|06|True|False|Digestive malignancy w MCC|1.7229385056151076|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |375|06|True|False|Digestive malignancy w CC|1.3336916034930311|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |376|06|True|False|Digestive malignancy w/o CC/MCC|1.0268349973739099|          |0.0       |False");
			// G.I. hemorrhage falls from about 1.337 to 1.020 to 0.848. The abbreviation "G.I."
			// contains periods; they sit inside the description field and do not affect splitting
			// on the pipe.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |377|06|True|False|G.I. hemorrhage w MCC|1.3367102618812925|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |378|06|True|False|G.I. hemorrhage w CC|1.0195206123500911|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |379|06|True|False|G.I. hemorrhage w/o CC/MCC|0.84756224469843477|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |380|06|True|False|Complicated peptic ulcer w MCC|1.4334158646889064|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |381|06|True|False|Complicated peptic ulcer w CC|1.1301794313166666|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |382|06|True|False|Complicated peptic ulcer w/o CC/MCC|0.96622558814999993|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |383|06|True|False|Uncomplicated peptic ulcer w MCC|1.1023735339879659|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |384|06|True|False|Uncomplicated peptic ulcer w/o MCC|0.8398801055508609|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |385|06|True|False|Inflammatory bowel disease w MCC|1.4936410950500001|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |386|06|True|False|Inflammatory bowel disease w CC|1.0765891265666667|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |387|06|True|False|Inflammatory bowel disease w/o CC/MCC|0.94880690733333339|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |388|06|True|False|G.I. obstruction w MCC|1.2860191789639133|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |389|06|True|False|G.I. obstruction w CC|0.95333471140801329|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |390|06|True|False|G.I. obstruction w/o CC/MCC|0.72597227982635548|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |391|06|True|False|Esophagitis, gastroent & misc digest disorders w MCC|0.95646145848676078|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |392|06|True|False|Esophagitis, gastroent & misc digest disorders w/o MCC|0.71206400023356975|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |393|06|True|False|Other digestive system diagnoses w MCC|1.3237176786599651|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |394|06|True|False|Other digestive system diagnoses w CC|1.0256853653460323|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |395|06|True|False|Other digestive system diagnoses w/o CC/MCC|0.78736194332350595|          |0.0       |False");

			// Group "07" starts at code 405. Pancreas, liver and shunt procedures weigh about
			// 4.827, 3.315 and 2.244, so each level keeps roughly two thirds of the one above.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |405|07|False|True|Pancreas, liver & shunt procedures w MCC|4.8273413701285959|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |406|07|False|True|Pancreas, liver & shunt procedures w CC|3.314932002908654|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |407|07|False|True|Pancreas, liver & shunt procedures w/o CC/MCC|2.2443136625854239|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |408|07|False|True|Biliary tract proc except only cholecyst w or w/o c.d.e. w MCC|3.8540094774042837|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |409|07|False|True|Biliary tract proc except only cholecyst w or w/o c.d.e. w CC|2.9126459854020421|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |410|07|False|True|Biliary tract proc except only cholecyst w or w/o c.d.e. w/o CC/MCC|2.079403100866422|          |0.0       |False");
			// Cholecystectomy families split on "w c.d.e.", "except by laparoscope" and
			// "Laparoscopic", each with MCC/CC levels. Laparoscopic without CC/MCC, at about
			// 1.240, is the smallest of the nine rows, and with c.d.e. and MCC, at about 3.413, is
			// the largest.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |411|07|False|True|Cholecystectomy w c.d.e. w MCC|3.4127531604293413|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |412|07|False|True|Cholecystectomy w c.d.e. w CC|2.6381803865234836|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |413|07|False|True|Cholecystectomy w c.d.e. w/o CC/MCC|1.9411878566868428|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |414|07|False|True|Cholecystectomy except by laparoscope w/o c.d.e. w MCC|3.094173559174568|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |415|07|False|True|Cholecystectomy except by laparoscope w/o c.d.e. w CC|2.2749360989346097|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |416|07|False|True|Cholecystectomy except by laparoscope w/o c.d.e. w/o CC/MCC|1.5397911042105146|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |417|07|False|True|Laparoscopic cholecystectomy w/o c.d.e. w MCC|2.1361128608732791|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |418|07|False|True|Laparoscopic cholecystectomy w/o c.d.e. w CC|1.7103587807711573|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |419|07|False|True|Laparoscopic cholecystectomy w/o c.d.e. w/o CC/MCC|1.2399594013712629|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |420|07|False|True|Hepatobiliary diagnostic procedures w MCC|3.4851039542307358|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |421|07|False|True|Hepatobiliary diagnostic procedures w CC|2.2557287068684335|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |422|07|False|True|Hepatobiliary diagnostic procedures w/o CC/MCC|1.9431772292307019|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |423|07|False|True|Other hepatobiliary or pancreas O.R. procedures w MCC|3.9593007436500001|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |424|07|False|True|Other hepatobiliary or pancreas O.R. procedures w CC|3.0104310394333336|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |425|07|False|True|Other hepatobiliary or pancreas O.R. procedures w/o CC/MCC|2.5812035289666664|          |0.0       |False");
			// The flags switch at code 432 in group "07", after a gap from 425. Cirrhosis and
			// alcoholic hepatitis weigh about 1.503, 1.143 and 1.012.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |432|07|True|False|Cirrhosis & alcoholic hepatitis w MCC|1.503285095895851|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |433|07|True|False|Cirrhosis & alcoholic hepatitis w CC|1.1430790230000001|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |434|07|True|False|Cirrhosis & alcoholic hepatitis w/o CC/MCC|1.0124582374500002|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |435|07|True|False|Malignancy of hepatobiliary system or pancreas w MCC|1.5661095868166668|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |436|07|True|False|Malignancy of hepatobiliary system or pancreas w CC|1.2905803335833332|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |437|07|True|False|Malignancy of hepatobiliary system or pancreas w/o CC/MCC|1.1709156029833332|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |438|07|True|False|Disorders of pancreas except malignancy w MCC|1.4200805247646295|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |439|07|True|False|Disorders of pancreas except malignancy w CC|1.0608809665715113|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |440|07|True|False|Disorders of pancreas except malignancy w/o CC/MCC|0.89117242438333344|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |441|07|True|False|Disorders of liver except malig,cirr,alc hepa w MCC|1.3972634434221756|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |442|07|True|False|Disorders of liver except malig,cirr,alc hepa w CC|1.0935361022166856|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |443|07|True|False|Disorders of liver except malig,cirr,alc hepa w/o CC/MCC|0.90791433593799564|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |444|07|True|False|Disorders of the biliary tract w MCC|1.374371146357567|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |445|07|True|False|Disorders of the biliary tract w CC|1.1030333514938597|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |446|07|True|False|Disorders of the biliary tract w/o CC/MCC|0.85205932084047575|          |0.0       |False");

			// Group "08" starts at code 453 and holds the most rows of any group. The first
			// weight, "8.43134183015", is written with only eleven decimals, while its neighbours
			// have fifteen or more; both forms parse to a double.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |453|08|False|True|Combined anterior/posterior spinal fusion w MCC|8.43134183015|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |454|08|False|True|Combined anterior/posterior spinal fusion w CC|6.581026772783332|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |455|08|False|True|Combined anterior/posterior spinal fusion w/o CC/MCC|5.7023334093999996|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |456|08|False|True|Spinal fus exc cerv w spinal curv/malig/infec or 9+ fus w MCC|6.7669378192786951|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |457|08|False|True|Spinal fus exc cerv w spinal curv/malig/infec or 9+ fus w CC|5.4650256141522036|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |458|08|False|True|Spinal fus exc cerv w spinal curv/malig/infec or 9+ fus w/o CC/MCC|4.9437410060135019|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |459|08|False|True|Spinal fusion except cervical w MCC|4.8679463000349683|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |460|08|False|True|Spinal fusion except cervical w/o MCC|3.4869919943001442|          |0.0       |False");
			// Bilateral or multiple major joint procedures of the lower extremity form an MCC-only
			// pair, about 3.835 and 3.099, a ratio of only about 1.24. That is much flatter than
			// the spinal fusion triples just before it.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |461|08|False|True|Bilateral or multiple major joint procs of lower extremity w MCC|3.8345162796833336|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |462|08|False|True|Bilateral or multiple major joint procs of lower extremity w/o MCC|3.0993175165833331|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |463|08|False|True|Wnd debrid & skn grft exc hand, for musculo-conn tiss dis w MCC|3.9615039584833331|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |464|08|False|True|Wnd debrid & skn grft exc hand, for musculo-conn tiss dis w CC|2.8820533700666671|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |465|08|False|True|Wnd debrid & skn grft exc hand, for musculo-conn tiss dis w/o CC/MCC|2.341657117833333|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |466|08|False|True|Revision of hip or knee replacement w MCC|3.540822458533333|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |467|08|False|True|Revision of hip or knee replacement w CC|2.7523187217166667|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |468|08|False|True|Revision of hip or knee replacement w/o CC/MCC|2.4545020018499999|          |0.0       |False");
			// Major joint replacement or reattachment of the lower extremity forms an MCC-only
			// pair, about 2.666 and 1.987. The row with MCC is about 1.34 times the row without.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |469|08|False|True|Major joint replacement or reattachment of lower extremity w MCC|2.6664082647815404|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |470|08|False|True|Major joint replacement or reattachment of lower extremity w/o MCC|1.9871289033395652|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |471|08|False|True|Cervical spinal fusion w MCC|3.4723139323752585|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |472|08|False|True|Cervical spinal fusion w CC|2.4818957168017333|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |473|08|False|True|Cervical spinal fusion w/o CC/MCC|1.9445696570307833|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |474|08|False|True|Amputation for musculoskeletal sys & conn tissue dis w MCC|2.8431799652166667|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |475|08|False|True|Amputation for musculoskeletal sys & conn tissue dis w CC|2.130820074069399|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |476|08|False|True|Amputation for musculoskeletal sys & conn tissue dis w/o CC/MCC|1.6799165095666666|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |477|08|False|True|Biopsies of musculoskeletal system & connective tissue w MCC|2.6555221134166667|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |478|08|False|True|Biopsies of musculoskeletal system & connective tissue w CC|1.9836096700426105|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |479|08|False|True|Biopsies of musculoskeletal system & connective tissue w/o CC/MCC|1.6784014639217557|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |480|08|False|True|Hip & femur procedures except major joint w MCC|2.402745886774202|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |481|08|False|True|Hip & femur procedures except major joint w CC|1.8485149058844725|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |482|08|False|True|Hip & femur procedures except major joint w/o CC/MCC|1.5644044157350687|          |0.0       |False");
			// Upper-extremity major joint procedures split on "CC/MCC" together, at about 1.990
			// and 1.738. This shows that families in one group can use different splitting rules:
			// MCC alone, CC/MCC together, or a full three-way split.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |483|08|False|True|Major joint & limb reattachment proc of upper extremity w CC/MCC|1.9904627842704445|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |484|08|False|True|Major joint & limb reattachment proc of upper extremity w/o CC/MCC|1.7376299130666666|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |485|08|False|True|Knee procedures w pdx of infection w MCC|2.9361608478568697|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |486|08|False|True|Knee procedures w pdx of infection w CC|2.3381818757988615|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |487|08|False|True|Knee procedures w pdx of infection w/o CC/MCC|1.7770710500327647|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |488|08|False|True|Knee procedures w/o pdx of infection w CC/MCC|1.6584389035151044|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |489|08|False|True|Knee procedures w/o pdx of infection w/o CC/MCC|1.4511651405631825|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |490|08|False|True|Back & neck proc exc spinal fusion w CC/MCC or disc device/neurostim|1.4911529126785479|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |491|08|False|True|Back & neck proc exc spinal fusion w/o CC/MCC|1.0065614753605305|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |492|08|False|True|Lower extrem & humer proc except hip,foot,femur w MCC|2.2413065425430378|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |493|08|False|True|Lower extrem & humer proc except hip,foot,femur w CC|1.7186172721927491|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |494|08|False|True|Lower extrem & humer proc except hip,foot,femur w/o CC/MCC|1.2752387726655856|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |495|08|False|True|Local excision & removal int fix devices exc hip & femur w MCC|2.5765226184003982|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |496|08|False|True|Local excision & removal int fix devices exc hip & femur w CC|1.7792121803903127|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |497|08|False|True|Local excision & removal int fix devices exc hip & femur w/o CC/MCC|1.2301207720917695|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |498|08|False|True|Local excision & removal int fix devices of hip & femur w CC/MCC|1.7562825425499997|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |499|08|False|True|Local excision & removal int fix devices of hip & femur w/o CC/MCC|1.1887013472333334|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |500|08|False|True|Soft tissue procedures w MCC|2.409557979531419|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |501|08|False|True|Soft tissue procedures w CC|1.559794990341753|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |502|08|False|True|Soft tissue procedures w/o CC/MCC|1.0342406645817426|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |503|08|False|True|Foot procedures w MCC|1.7537943297999998|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |504|08|False|True|Foot procedures w CC|1.4057506057333333|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |505|08|False|True|Foot procedures w/o CC/MCC|1.1584091929166667|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |506|08|False|True|Major thumb or joint procedures|1.0876990538666667|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |507|08|False|True|Major shoulder or elbow joint procedures w CC/MCC|1.4296388346828532|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |508|08|False|True|Major shoulder or elbow joint procedures w/o CC/MCC|1.1329945672541335|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |509|08|False|True|Arthroscopy|1.0769208351909496|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |510|08|False|True|Shoulder,elbow or forearm proc,exc major joint proc w MCC|1.6616295593677366|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |511|08|False|True|Shoulder,elbow or forearm proc,exc major joint proc w CC|1.2511627924891493|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |512|08|False|True|Shoulder,elbow or forearm proc,exc major joint proc w/o CC/MCC|0.96015702668159486|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |513|08|False|True|Hand or wrist proc, except major thumb or joint proc w CC/MCC|1.1747530326119131|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |514|08|False|True|Hand or wrist proc, except major thumb or joint proc w/o CC/MCC|0.83126233401412764|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |515|08|False|True|Other musculoskelet sys & conn tiss O.R. proc w MCC|2.4857695330265921|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |516|08|False|True|Other musculoskelet sys & conn tiss O.R. proc w CC|1.8306772719471247|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |517|08|False|True|Other musculoskelet sys & conn tiss O.R. proc w/o CC/MCC|1.4192161533406851|          |0.0       |False");
			// The flags switch at code 533 in group "08", after a gap from 517. Fractures of femur
			// form an MCC-only pair, about 1.129 and 0.756.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |533|08|True|False|Fractures of femur w MCC|1.1294387002499999|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |534|08|True|False|Fractures of femur w/o MCC|0.75602955189999999|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |535|08|True|False|Fractures of hip & pelvis w MCC|1.0836472197833333|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |536|08|True|False|Fractures of hip & pelvis w/o MCC|0.73397417014999999|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |537|08|True|False|Sprains, strains, & dislocations of hip, pelvis & thigh w CC/MCC|0.75284072599999985|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |538|08|True|False|Sprains, strains, & dislocations of hip, pelvis & thigh w/o CC/MCC|0.59857828268333324|          |0.0       |False");
			// Osteomyelitis weighs about 1.765, 1.403 and 1.210. All three levels stay above 1.0,
			// unlike most medical triples in this group, where the lowest level falls below 1.0.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |539|08|True|False|Osteomyelitis w MCC|1.7647763526333333|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |540|08|True|False|Osteomyelitis w CC|1.4025594798833332|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |541|08|True|False|Osteomyelitis w/o CC/MCC|1.2101157515000001|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |542|08|True|False|Pathological fractures & musculoskelet & conn tiss malig w MCC|1.4876546350833335|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |543|08|True|False|Pathological fractures & musculoskelet & conn tiss malig w CC|1.1150600177698591|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |544|08|True|False|Pathological fractures & musculoskelet & conn tiss malig w/o CC/MCC|0.93947867808333352|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |545|08|True|False|Connective tissue disorders w MCC|1.8329985930604329|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |546|08|True|False|Connective tissue disorders w CC|1.2092176642175287|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |547|08|True|False|Connective tissue disorders w/o CC/MCC|0.90538675549965786|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |548|08|True|False|Septic arthritis w MCC|1.5371621307166665|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |549|08|True|False|Septic arthritis w CC|1.1521956730666667|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |550|08|True|False|Septic arthritis w/o CC/MCC|0.95672883041666656|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |551|08|True|False|Medical back problems w MCC|1.1631986635499998|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |552|08|True|False|Medical back problems w/o MCC|0.7839182706833332|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |553|08|True|False|Bone diseases & arthropathies w MCC|0.91988949927293151|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |554|08|True|False|Bone diseases & arthropathies w/o MCC|0.64752924819455104|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |555|08|True|False|Signs & symptoms of musculoskeletal system & conn tissue w MCC|0.78858332976666656|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |556|08|True|False|Signs & symptoms of musculoskeletal system & conn tissue w/o MCC|0.59583011275000008|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |557|08|True|False|Tendonitis, myositis & bursitis w MCC|1.2170994197999998|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |558|08|True|False|Tendonitis, myositis & bursitis w/o MCC|0.84795593944999981|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |559|08|True|False|Aftercare, musculoskeletal system & connective tissue w MCC|1.2104241071666666|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |560|08|True|False|Aftercare, musculoskeletal system & connective tissue w CC|0.85214898103333336|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |561|08|True|False|Aftercare, musculoskeletal system & connective tissue w/o CC/MCC|0.67531384681666662|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |562|08|True|False|Fx, sprn, strn & disl except femur, hip, pelvis & thigh w MCC|1.1163340195312741|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |563|08|True|False|Fx, sprn, strn & disl except femur, hip, pelvis & thigh w/o MCC|0.698051193506531|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |564|08|True|False|Other musculoskeletal sys & connective tissue diagnoses w MCC|1.1606262671999998|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |565|08|True|False|Other musculoskeletal sys & connective tissue diagnoses w CC|0.90027375729999992|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |566|08|True|False|Other musculoskeletal sys & connective tissue diagnoses w/o CC/MCC|0.77903571953333328|          |0.0       |False");

			// Group "09" starts at code 573. Skin graft and/or debridement for skin ulcer or
			// cellulitis weighs about 2.748, 2.018 and 1.422.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |573|09|False|True|Skin graft &/or debrid for skn ulcer or cellulitis w MCC|2.7482668950888334|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |574|09|False|True|Skin graft &/or debrid for skn ulcer or cellulitis w CC|2.0177339775829539|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |575|09|False|True|Skin graft &/or debrid for skn ulcer or cellulitis w/o CC/MCC|1.4216346893945244|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |576|09|False|True|Skin graft &/or debrid exc for skin ulcer or cellulitis w MCC|2.4765815460528176|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |577|09|False|True|Skin graft &/or debrid exc for skin ulcer or cellulitis w CC|1.626200559265143|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |578|09|False|True|Skin graft &/or debrid exc for skin ulcer or cellulitis w/o CC/MCC|1.0742421707264933|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |579|09|False|True|Other skin, subcut tiss & breast proc w MCC|2.3093080577435945|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |580|09|False|True|Other skin, subcut tiss & breast proc w CC|1.4256242105091674|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |581|09|False|True|Other skin, subcut tiss & breast proc w/o CC/MCC|0.91243788051807773|          |0.0       |False");
			// Mastectomy for malignancy carries "False|True" flags, yet weighs only about 0.943
			// and 0.752. Both values are below 1.0, another case where the flag pattern says
			// nothing about the size of the weight.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |582|09|False|True|Mastectomy for malignancy w CC/MCC|0.94315979770622949|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |583|09|False|True|Mastectomy for malignancy w/o CC/MCC|0.75234053499367115|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |584|09|False|True|Breast biopsy, local excision & other breast procedures w CC/MCC|1.2483797327256667|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |585|09|False|True|Breast biopsy, local excision & other breast procedures w/o CC/MCC|0.90655719910585253|          |0.0       |False");
			// The flags switch at code 592 in group "09", after a gap from 585. Skin ulcers weigh
			// about 1.455, 1.106 and 0.933.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |592|09|True|False|Skin ulcers w MCC|1.4554704640666665|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |593|09|True|False|Skin ulcers w CC|1.1059692548879556|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |594|09|True|False|Skin ulcers w/o CC/MCC|0.93347518423333331|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |595|09|True|False|Major skin disorders w MCC|1.39968251629473|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |596|09|True|False|Major skin disorders w/o MCC|0.87660202182221447|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |597|09|True|False|Malignant breast disorders w MCC|1.4033896958975649|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |598|09|True|False|Malignant breast disorders w CC|1.0694816602955552|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |599|09|True|False|Malignant breast disorders w/o CC/MCC|0.72315729816517726|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |600|09|True|False|Non-malignant breast disorders w CC/MCC|0.84709589253333328|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |601|09|True|False|Non-malignant breast disorders w/o CC/MCC|0.67150545539999995|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |602|09|True|False|Cellulitis w MCC|1.1521644362777808|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |603|09|True|False|Cellulitis w/o MCC|0.80865590367676332|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |604|09|True|False|Trauma to the skin, subcut tiss & breast w MCC|0.96810957533406761|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |605|09|True|False|Trauma to the skin, subcut tiss & breast w/o MCC|0.686307508267605|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |606|09|True|False|Minor skin disorders w MCC|0.92225142329082388|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |607|09|True|False|Minor skin disorders w/o MCC|0.65046439504705122|          |0.0       |False");

			// Group "10" starts at code 614. Its first weight, "2.19775545785", is again shorter
			// than most. Adrenal and pituitary procedures form a CC/MCC pair, about 2.198 and
			// 1.650.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |614|10|False|True|Adrenal & pituitary procedures w CC/MCC|2.19775545785|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |615|10|False|True|Adrenal & pituitary procedures w/o CC/MCC|1.6501571088166669|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |616|10|False|True|Amputat of lower limb for endocrine,nutrit,& metabol dis w MCC|3.1448774025166664|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |617|10|False|True|Amputat of lower limb for endocrine,nutrit,& metabol dis w CC|2.2071424474333332|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |618|10|False|True|Amputat of lower limb for endocrine,nutrit,& metabol dis w/o CC/MCC|1.7554493451166666|          |0.0       |False");
			// O.R. procedures for obesity weigh about 2.763, 1.929 and 1.688. The MCC weight is
			// written "2.7625041356500004", with a trailing "4" beyond double precision.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |619|10|False|True|O.R. procedures for obesity w MCC|2.7625041356500004|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |620|10|False|True|O.R. procedures for obesity w CC|1.9293633552499998|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |621|10|False|True|O.R. procedures for obesity w/o CC/MCC|1.6876387793999998|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |622|10|False|True|Skin grafts & wound debrid for endoc, nutrit & metab dis w MCC|2.7256564443000002|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |623|10|False|True|Skin grafts & wound debrid for endoc, nutrit & metab dis w CC|2.0064872918166667|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |624|10|False|True|Skin grafts & wound debrid for endoc, nutrit & metab dis w/o CC/MCC|1.6055706086999999|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |625|10|False|True|Thyroid, parathyroid & thyroglossal procedures w MCC|1.5927738950431434|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |626|10|False|True|Thyroid, parathyroid & thyroglossal procedures w CC|1.0182514242363394|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |627|10|False|True|Thyroid, parathyroid & thyroglossal procedures w/o CC/MCC|0.81686937045524621|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |628|10|False|True|Other endocrine, nutrit & metab O.R. proc w MCC|3.0602356757008025|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |629|10|False|True|Other endocrine, nutrit & metab O.R. proc w CC|2.4730051712785319|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |630|10|False|True|Other endocrine, nutrit & metab O.R. proc w/o CC/MCC|1.7766626155701797|          |0.0       |False");
			// The flags switch at code 637 in group "10", after a gap from 630. Diabetes weighs
			// about 1.089, 0.802 and 0.674, so only the MCC level stays above 1.0.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |637|10|True|False|Diabetes w MCC|1.0890970817976764|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |638|10|True|False|Diabetes w CC|0.80214870831494134|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |639|10|True|False|Diabetes w/o CC/MCC|0.67424711440645246|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |640|10|True|False|Nutritional & misc metabolic disorders w MCC|0.97929656050962843|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |641|10|True|False|Nutritional & misc metabolic disorders w/o MCC|0.72483428850416731|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |642|10|True|False|Inborn errors of metabolism|1.0616489833333334|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |643|10|True|False|Endocrine disorders w MCC|1.3925868664455423|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |644|10|True|False|Endocrine disorders w CC|1.0637786098843232|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |645|10|True|False|Endocrine disorders w/o CC/MCC|0.83099356822056669|          |0.0       |False");

			// Group "11" starts at code 652 with kidney transplant, a single row at about 3.065.
			// The next row, major bladder procedures with MCC, is higher at about 4.571. Codes and
			// weights are independent, so a consumer must not infer one from the other.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |652|11|False|True|Kidney transplant|3.0653897463500002|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |653|11|False|True|Major bladder procedures w MCC|4.5710432940999999|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |654|11|False|True|Major bladder procedures w CC|3.1859820171999997|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |655|11|False|True|Major bladder procedures w/o CC/MCC|2.7074775849833332|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |656|11|False|True|Kidney & ureter procedures for neoplasm w MCC|2.6603438235833332|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |657|11|False|True|Kidney & ureter procedures for neoplasm w CC|1.8997476856333333|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |658|11|False|True|Kidney & ureter procedures for neoplasm w/o CC/MCC|1.6555677329666669|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |659|11|False|True|Kidney & ureter procedures for non-neoplasm w MCC|2.8119213205324769|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |660|11|False|True|Kidney & ureter procedures for non-neoplasm w CC|2.060516474587442|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |661|11|False|True|Kidney & ureter procedures for non-neoplasm w/o CC/MCC|1.4004190320319727|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |662|11|False|True|Minor bladder procedures w MCC|2.0374706234621049|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |663|11|False|True|Minor bladder procedures w CC|1.4253846972106916|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |664|11|False|True|Minor bladder procedures w/o CC/MCC|1.0387537038029189|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |665|11|False|True|Prostatectomy w MCC|2.1393484450785545|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |666|11|False|True|Prostatectomy w CC|1.469124667774508|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |667|11|False|True|Prostatectomy w/o CC/MCC|0.93346452585511241|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |668|11|False|True|Transurethral procedures w MCC|1.7208227724375824|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |669|11|False|True|Transurethral procedures w CC|1.2079277508388646|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |670|11|False|True|Transurethral procedures w/o CC/MCC|0.88382991300034108|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |671|11|False|True|Urethral procedures w CC/MCC|1.2808350917760816|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |672|11|False|True|Urethral procedures w/o CC/MCC|0.84217665328067381|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |673|11|False|True|Other kidney & urinary tract procedures w MCC|2.5234955133833337|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |674|11|False|True|Other kidney & urinary tract procedures w CC|2.1024376739833333|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |675|11|False|True|Other kidney & urinary tract procedures w/o CC/MCC|1.7195862847666668|          |0.0       |False");
			// The flags switch at code 682 in group "11", after a gap from 675. Renal failure
			// weighs about 1.466, 1.194 and 0.984.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |682|11|True|False|Renal failure w MCC|1.4663647359480436|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |683|11|True|False|Renal failure w CC|1.194166874345346|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |684|11|True|False|Renal failure w/o CC/MCC|0.98354577161985524|          |0.0       |False");
			// Admit for renal dialysis, at about 0.860, is a single row placed between the renal
			// failure triple and the urinary tract neoplasm triple.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |685|11|True|False|Admit for renal dialysis|0.85993498828249537|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |686|11|True|False|Kidney & urinary tract neoplasms w MCC|1.4512887281413924|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |687|11|True|False|Kidney & urinary tract neoplasms w CC|1.1146807712162818|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |688|11|True|False|Kidney & urinary tract neoplasms w/o CC/MCC|0.85765283094065492|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |689|11|True|False|Kidney & urinary tract infections w MCC|1.0586678823458264|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |690|11|True|False|Kidney & urinary tract infections w/o MCC|0.80002505412648206|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |691|11|True|False|Urinary stones w esw lithotripsy w CC/MCC|1.1507549726833333|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |692|11|True|False|Urinary stones w esw lithotripsy w/o CC/MCC|0.9457450793833333|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |693|11|True|False|Urinary stones w/o esw lithotripsy w MCC|1.0459078223032279|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |694|11|True|False|Urinary stones w/o esw lithotripsy w/o MCC|0.71095928883504556|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |695|11|True|False|Kidney & urinary tract signs & symptoms w MCC|0.94223118221700375|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |696|11|True|False|Kidney & urinary tract signs & symptoms w/o MCC|0.62760482130843021|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |697|11|True|False|Urethral stricture|0.72229833135218002|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |698|11|True|False|Other kidney & urinary tract diagnoses w MCC|1.3017028816775023|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |699|11|True|False|Other kidney & urinary tract diagnoses w CC|1.035240407848502|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |700|11|True|False|Other kidney & urinary tract diagnoses w/o CC/MCC|0.82317120007131006|          |0.0       |False");

			// Group "12" starts at code 707. All of its "False|True" rows come in CC/MCC pairs
			// rather than triples, for example major male pelvic procedures at about 1.552 and
			// 1.186.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |707|12|False|True|Major male pelvic procedures w CC/MCC|1.5520707571263819|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |708|12|False|True|Major male pelvic procedures w/o CC/MCC|1.1858477617533694|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |709|12|False|True|Penis procedures w CC/MCC|1.6134197097166667|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |710|12|False|True|Penis procedures w/o CC/MCC|1.2985502333999999|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |711|12|False|True|Testes procedures w CC/MCC|1.6050782606510134|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |712|12|False|True|Testes procedures w/o CC/MCC|1.0841859125749265|          |0.0       |False");
			// Transurethral prostatectomy weighs about 0.985 and 0.671. Both are below 1.0 despite
			// the "False|True" flags.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |713|12|False|True|Transurethral prostatectomy w CC/MCC|0.98501852347207275|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |714|12|False|True|Transurethral prostatectomy w/o CC/MCC|0.67100107068989434|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |715|12|False|True|Other male reproductive system O.R. proc for malignancy w CC/MCC|1.5299924096666666|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |716|12|False|True|Other male reproductive system O.R. proc for malignancy w/o CC/MCC|1.1310140988833335|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |717|12|False|True|Other male reproductive system O.R. proc exc malignancy w CC/MCC|1.5653108098747228|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |718|12|False|True|Other male reproductive system O.R. proc exc malignancy w/o CC/MCC|1.032922304484359|          |0.0       |False");
			// The flags switch at code 722 in group "12", after a gap from 718. Malignancy of the
			// male reproductive system weighs about 1.283, 1.060 and 0.768.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |722|12|True|False|Malignancy, male reproductive system w MCC|1.2826723583482134|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |723|12|True|False|Malignancy, male reproductive system w CC|1.0602525013486441|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |724|12|True|False|Malignancy, male reproductive system w/o CC/MCC|0.76770457278865689|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |725|12|True|False|Benign prostatic hypertrophy w MCC|0.90710210206666653|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |726|12|True|False|Benign prostatic hypertrophy w/o MCC|0.68859318307150008|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |727|12|True|False|Inflammation of the male reproductive system w MCC|1.0083334758125417|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |728|12|True|False|Inflammation of the male reproductive system w/o MCC|0.7240969561017796|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |729|12|True|False|Other male reproductive system diagnoses w CC/MCC|0.95420272017616126|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |730|12|True|False|Other male reproductive system diagnoses w/o CC/MCC|0.70584006526429643|          |0.0       |False");

			// Group "13" starts at code 734. Pelvic evisceration forms a CC/MCC pair, about 2.018
			// and 1.380, and is followed by three-level families for adnexal malignancy.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |734|13|False|True|Pelvic evisceration, rad hysterectomy & rad vulvectomy w CC/MCC|2.0184966678333329|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |735|13|False|True|Pelvic evisceration, rad hysterectomy & rad vulvectomy w/o CC/MCC|1.3797586306333334|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |736|13|False|True|Uterine & adnexa proc for ovarian or adnexal malignancy w MCC|3.2108361677333335|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |737|13|False|True|Uterine & adnexa proc for ovarian or adnexal malignancy w CC|2.1022341472499999|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |738|13|False|True|Uterine & adnexa proc for ovarian or adnexal malignancy w/o CC/MCC|1.6753585452666666|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |739|13|False|True|Uterine,adnexa proc for non-ovarian/adnexal malig w MCC|2.2081170724000003|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |740|13|False|True|Uterine,adnexa proc for non-ovarian/adnexal malig w CC|1.4576514720466318|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |741|13|False|True|Uterine,adnexa proc for non-ovarian/adnexal malig w/o CC/MCC|1.0308337176987306|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |742|13|False|True|Uterine & adnexa proc for non-malignancy w CC/MCC|1.242194886023114|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |743|13|False|True|Uterine & adnexa proc for non-malignancy w/o CC/MCC|0.86719760126994594|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |744|13|False|True|D&C, conization, laparascopy & tubal interruption w CC/MCC|1.1896121349423379|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |745|13|False|True|D&C, conization, laparascopy & tubal interruption w/o CC/MCC|0.86600050208195034|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |746|13|False|True|Vagina, cervix & vulva procedures w CC/MCC|1.0488403351666666|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |747|13|False|True|Vagina, cervix & vulva procedures w/o CC/MCC|0.84986697226666674|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |748|13|False|True|Female reproductive system reconstructive procedures|0.79155359793333324|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |749|13|False|True|Other female reproductive system O.R. procedures w CC/MCC|2.2813293064166666|          |0.0       |False");
			// This row ends the "False|True" part of group "13", at about 1.499. The blank line
			// after it is cosmetic; the next appended row is simply the next element of the list.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |750|13|False|True|Other female reproductive system O.R. procedures w/o CC/MCC|1.4993391784833334|          |0.0       |False");

			// The flags switch at code 754 in group "13", after a gap from 750. Malignancy of the
			// female reproductive system weighs about 1.560, 1.161 and 0.770.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |754|13|True|False|Malignancy, female reproductive system w MCC|1.5596190084166666|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |755|13|True|False|Malignancy, female reproductive system w CC|1.1608117757529801|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |756|13|True|False|Malignancy, female reproductive system w/o CC/MCC|0.77021812963113412|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |757|13|True|False|Infections, female reproductive system w MCC|1.4327534900666665|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |758|13|True|False|Infections, female reproductive system w CC|1.1146577754666667|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |759|13|True|False|Infections, female reproductive system w/o CC/MCC|0.96091499676666681|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |760|13|True|False|Menstrual & other female reproductive system disorders w CC/MCC|0.69100578410000002|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |761|13|True|False|Menstrual & other female reproductive system disorders w/o CC/MCC|0.55692120158333336|          |0.0       |False");

			// Group "14" starts at code 765. Cesarean section forms a CC/MCC pair, about 0.994 and
			// 0.766, so both rows are below 1.0 despite the "False|True" flags.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |765|14|False|True|Cesarean section w CC/MCC|0.99428002964236972|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |766|14|False|True|Cesarean section w/o CC/MCC|0.76641485502380247|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |767|14|False|True|Vaginal delivery w sterilization &/or D&C|0.72456685498333329|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |768|14|False|True|Vaginal delivery w O.R. proc except steril &/or D&C|1.7348174399666665|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |769|14|False|True|Postpartum & post abortion diagnoses w O.R. procedure|1.9114357651666665|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |770|14|False|True|Abortion w D&C, aspiration curettage or hysterotomy|0.73361793289999999|          |0.0       |False");

			// The flags switch at code 774 in group "14", after a gap from 770. Vaginal delivery
			// with and without complicating diagnoses weighs about 0.591 and 0.446. The text
			// splits on "complicating diagnoses" rather than on MCC or CC.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |774|14|True|False|Vaginal delivery w complicating diagnoses|0.59135698056666663|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |775|14|True|False|Vaginal delivery w/o complicating diagnoses|0.44607881604999999|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |776|14|True|False|Postpartum & post abortion diagnoses w/o O.R. procedure|0.64595444869999996|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |777|14|True|False|Ectopic pregnancy|0.70872078606666666|          |0.0       |False");
			// Threatened abortion, at about 0.374, is among the smallest weights in the table.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |778|14|True|False|Threatened abortion|0.37435004649999998|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |779|14|True|False|Abortion w/o D&C|0.60131394133333327|          |0.0       |False");
			// False labor, at about 0.284, is the second smallest non-zero weight in the table.
			// Only the normal newborn row is lower.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |780|14|True|False|False labor|0.28446004655000001|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |781|14|True|False|Other antepartum diagnoses w medical complications|0.56894979283333325|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |782|14|True|False|Other antepartum diagnoses w/o medical complications|0.4296857592333333|          |0.0       |False");

			// Group "15" has no "False|True" rows at all. Its seven rows, codes 789 to 795, all
			// carry "True|False". A consumer must not assume that every group contains both flag
			// patterns.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |789|15|True|False|Neonates, died or transferred to another acute care facility|1.4249828911596514|          |0.0       |False");
			// Extreme immaturity or respiratory distress syndrome, at about 4.699, is the largest
			// weight in group "15". It is about 30 times the normal newborn weight at the end of
			// the group.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |790|15|True|False|Extreme immaturity or respiratory distress syndrome, neonate|4.6989990156557617|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |791|15|True|False|Prematurity w major problems|3.2092671322771165|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |792|15|True|False|Prematurity w/o major problems|1.936409018468173|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |793|15|True|False|Full term neonate w major problems|3.296642917408831|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |794|15|True|False|Neonate w other significant problems|1.1667950220305616|          |0.0       |False");
			// Normal newborn, written "0.15798350051560892", is the smallest non-zero weight in
			// the table. Any division by a weight reaches its largest quotient on this row,
			// outside the two zero-weight rows at the end.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |795|15|True|False|Normal newborn|0.15798350051560892|          |0.0       |False");

			// Group "16" starts at code 799. Splenectomy weighs about 3.951, 2.762 and 2.325.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |799|16|False|True|Splenectomy w MCC|3.9513171299833334|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |800|16|False|True|Splenectomy w CC|2.7617235673166665|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |801|16|False|True|Splenectomy w/o CC/MCC|2.3252003881500003|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |802|16|False|True|Other O.R. proc of the blood & blood forming organs w MCC|2.79398110125|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |803|16|False|True|Other O.R. proc of the blood & blood forming organs w CC|1.825880959733333|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |804|16|False|True|Other O.R. proc of the blood & blood forming organs w/o CC/MCC|1.4753868033166668|          |0.0       |False");

			// The flags switch at code 808 in group "16", after a gap from 804. The first family
			// weighs about 1.617, 1.203 and 1.074. Its description, with "exc" and "coagul", is
			// kept in its abbreviated form.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |808|16|True|False|Major hematol/immun diag exc sickle cell crisis & coagul w MCC|1.6171270654333334|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |809|16|True|False|Major hematol/immun diag exc sickle cell crisis & coagul w CC|1.2031008303666666|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |810|16|True|False|Major hematol/immun diag exc sickle cell crisis & coagul w/o CC/MCC|1.0740845030999999|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |811|16|True|False|Red blood cell disorders w MCC|1.00058790876979|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |812|16|True|False|Red blood cell disorders w/o MCC|0.77801627238710425|          |0.0       |False");
			// Coagulation disorders, at about 1.343, is a single row between the red blood cell
			// pair and the reticuloendothelial triple.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |813|16|True|False|Coagulation disorders|1.3426289474666668|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |814|16|True|False|Reticuloendothelial & immunity disorders w MCC|1.3226208228333334|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |815|16|True|False|Reticuloendothelial & immunity disorders w CC|1.0232556921654596|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |816|16|True|False|Reticuloendothelial & immunity disorders w/o CC/MCC|0.79900457450436224|          |0.0       |False");

			// Group "17" starts at code 820. Lymphoma and leukemia with a major O.R. procedure
			// weighs about 4.497, 2.685 and 1.599, so the MCC row is about 2.81 times the row
			// without.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |820|17|False|True|Lymphoma & leukemia w major O.R. procedure w MCC|4.4969957629963098|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |821|17|False|True|Lymphoma & leukemia w major O.R. procedure w CC|2.6846664399638418|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |822|17|False|True|Lymphoma & leukemia w major O.R. procedure w/o CC/MCC|1.5989347176128592|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |823|17|False|True|Lymphoma & non-acute leukemia w other O.R. proc w MCC|3.5188411009276148|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |824|17|False|True|Lymphoma & non-acute leukemia w other O.R. proc w CC|2.5164241269434422|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |825|17|False|True|Lymphoma & non-acute leukemia w other O.R. proc w/o CC/MCC|1.6200776377369139|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |826|17|False|True|Myeloprolif disord or poorly diff neopl w maj O.R. proc w MCC|3.9780270570572274|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |827|17|False|True|Myeloprolif disord or poorly diff neopl w maj O.R. proc w CC|2.4230190748513696|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |828|17|False|True|Myeloprolif disord or poorly diff neopl w maj O.R. proc w/o CC/MCC|1.5109151529171641|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |829|17|False|True|Myeloprolif disord or poorly diff neopl w other O.R. proc w CC/MCC|2.4894114829333334|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |830|17|False|True|Myeloprolif disord or poorly diff neopl w other O.R. proc w/o CC/MCC|1.639582824933334|          |0.0       |False");

			// The flags switch at code 834 in group "17", after a gap from 830. Acute leukemia
			// without a major O.R. procedure weighs about 3.636, 2.563 and 2.179, well above many
			// "False|True" rows elsewhere.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |834|17|True|False|Acute leukemia w/o major O.R. procedure w MCC|3.636136882216666|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |835|17|True|False|Acute leukemia w/o major O.R. procedure w CC|2.562595121616666|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |836|17|True|False|Acute leukemia w/o major O.R. procedure w/o CC/MCC|2.1785418773833332|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |837|17|True|False|Chemo w acute leukemia as sdx or w high dose chemo agent w MCC|4.7787869957666667|          |0.0       |False");
			// The middle chemotherapy row reads "w CC or high dose chemo agent" and weighs about
			// 2.992. The MCC row above, at about 4.779, also carries "or w high dose chemo agent".
			// The same condition appears in two levels of one family, so the levels cannot be told
			// apart from that phrase alone.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |838|17|True|False|Chemo w acute leukemia as sdx w CC or high dose chemo agent|2.99188970255|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |839|17|True|False|Chemo w acute leukemia as sdx w/o CC/MCC|2.3979975315333335|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |840|17|True|False|Lymphoma & non-acute leukemia w MCC|2.1454292641015091|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |841|17|True|False|Lymphoma & non-acute leukemia w CC|1.6444166536250191|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |842|17|True|False|Lymphoma & non-acute leukemia w/o CC/MCC|1.2188312450315486|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |843|17|True|False|Other myeloprolif dis or poorly diff neopl diag w MCC|1.6341452018874962|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |844|17|True|False|Other myeloprolif dis or poorly diff neopl diag w CC|1.2402713214348506|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |845|17|True|False|Other myeloprolif dis or poorly diff neopl diag w/o CC/MCC|0.96638228114557023|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |846|17|True|False|Chemotherapy w/o acute leukemia as secondary diagnosis w MCC|1.6523094301166665|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |847|17|True|False|Chemotherapy w/o acute leukemia as secondary diagnosis w CC|1.0295551206666667|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |848|17|True|False|Chemotherapy w/o acute leukemia as secondary diagnosis w/o CC/MCC|0.91155700449999988|          |0.0       |False");
			// Radiotherapy, at about 1.266, is a single row. It closes group "17" at code 849.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |849|17|True|False|Radiotherapy|1.2662777824166667|          |0.0       |False");

			// Group "18" starts at code 853. Infectious and parasitic diseases with an O.R.
			// procedure weigh about 5.184, 3.929 and 3.366.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |853|18|False|True|Infectious & parasitic diseases w O.R. procedure w MCC|5.1840165632666668|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |854|18|False|True|Infectious & parasitic diseases w O.R. procedure w CC|3.9291194615333334|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |855|18|False|True|Infectious & parasitic diseases w O.R. procedure w/o CC/MCC|3.3662113543999994|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |856|18|False|True|Postoperative or post-traumatic infections w O.R. proc w MCC|3.9257085267999994|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |857|18|False|True|Postoperative or post-traumatic infections w O.R. proc w CC|2.4918735840666661|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |858|18|False|True|Postoperative or post-traumatic infections w O.R. proc w/o CC/MCC|2.0996274113833331|          |0.0       |False");

			// The flags switch at code 862 in group "18", after a gap from 858. Postoperative and
			// post-traumatic infections form an MCC-only pair, about 1.545 and 1.056.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |862|18|True|False|Postoperative & post-traumatic infections w MCC|1.5454263027166666|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |863|18|True|False|Postoperative & post-traumatic infections w/o MCC|1.0559611430524241|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |864|18|True|False|Fever of unknown origin|0.82395313940058856|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |865|18|True|False|Viral illness w MCC|1.207428065092397|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |866|18|True|False|Viral illness w/o MCC|0.75269854222448362|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |867|18|True|False|Other infectious & parasitic diseases diagnoses w MCC|2.1970982618999999|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |868|18|True|False|Other infectious & parasitic diseases diagnoses w CC|1.52581538695|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |869|18|True|False|Other infectious & parasitic diseases diagnoses w/o CC/MCC|1.3610733866333335|          |0.0       |False");
			// Septicemia with MV 96+ hours, at about 5.758, is split from the next two rows by
			// duration. Those rows are then split by MCC, at about 1.748 and 1.378. The duration
			// row is about 3.29 times the MCC row without that duration.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |870|18|True|False|Septicemia w MV 96+ hours|5.7579299438735694|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |871|18|True|False|Septicemia w/o MV 96+ hours w MCC|1.7483787361797791|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |872|18|True|False|Septicemia w/o MV 96+ hours w/o MCC|1.3782655208944741|          |0.0       |False");

			// Group "19" has a single "False|True" row, code 876, at about 2.463. Its "True|False"
			// rows start right after it at code 880, with no blank line between them.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |876|19|False|True|O.R. procedure w principal diagnoses of mental illness|2.463201746916666|          |0.0       |False");
			// From here group "19" holds eight single-row "True|False" diagnoses, none split by
			// MCC or CC. Their weights range from about 0.520 for depressive neuroses to about
			// 0.900 for personality disorders.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |880|19|True|False|Acute adjustment reaction & psychosocial dysfunction|0.60854150264849749|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |881|19|True|False|Depressive neuroses|0.51980370404999998|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |882|19|True|False|Neuroses except depressive|0.56850695638333337|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |883|19|True|False|Disorders of personality & impulse control|0.89989243434999999|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |884|19|True|False|Organic disturbances & mental retardation|0.84311878354145331|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |885|19|True|False|Psychoses|0.77830099993333324|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |886|19|True|False|Behavioral & developmental disorders|0.69830096261666652|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |887|19|True|False|Other mental disorder diagnoses|0.83414811746666662|          |0.0       |False");

			// Group "20" contains only "True|False" rows, codes 894 to 897. Its lowest weight,
			// about 0.357 for leaving against advice, is among the smallest in the table.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |894|20|True|False|Alcohol/drug abuse or dependence, left ama|0.35712010323333332|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |895|20|True|False|Alcohol/drug abuse or dependence w rehabilitation therapy|0.75569218475652522|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |896|20|True|False|Alcohol/drug abuse or dependence w/o rehabilitation therapy w MCC|1.0418879360333202|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |897|20|True|False|Alcohol/drug abuse or dependence w/o rehabilitation therapy w/o MCC|0.61450338782757941|          |0.0       |False");

			// Group "21" starts at code 901. Wound debridements for injuries weigh about 2.853,
			// 1.861 and 1.497.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |901|21|False|True|Wound debridements for injuries w MCC|2.853433284066667|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |902|21|False|True|Wound debridements for injuries w CC|1.8610888810666664|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |903|21|False|True|Wound debridements for injuries w/o CC/MCC|1.4965958200833334|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |904|21|False|True|Skin grafts for injuries w CC/MCC|2.5245594453333329|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |905|21|False|True|Skin grafts for injuries w/o CC/MCC|1.5926440434833333|          |0.0       |False");
			// Hand procedures for injuries, at about 0.980, is a single "False|True" row below
			// 1.0, placed between two multi-row families.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |906|21|False|True|Hand procedures for injuries|0.98031545391666663|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |907|21|False|True|Other O.R. procedures for injuries w MCC|3.1030140051947508|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |908|21|False|True|Other O.R. procedures for injuries w CC|2.1864788164439348|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |909|21|False|True|Other O.R. procedures for injuries w/o CC/MCC|1.4112244622812042|          |0.0       |False");

			// The flags switch at code 913 in group "21", after a gap from 909. Traumatic injury
			// forms an MCC-only pair, about 1.063 and 0.689.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |913|21|True|False|Traumatic injury w MCC|1.0631316598965848|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |914|21|True|False|Traumatic injury w/o MCC|0.68900719808372468|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |915|21|True|False|Allergic reactions w MCC|0.86598348635|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |916|21|True|False|Allergic reactions w/o MCC|0.49864409479999999|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |917|21|True|False|Poisoning & toxic effects of drugs w MCC|1.1717382825180236|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |918|21|True|False|Poisoning & toxic effects of drugs w/o MCC|0.68859238263051481|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |919|21|True|False|Complications of treatment w MCC|1.2830480540254521|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |920|21|True|False|Complications of treatment w CC|0.97974118047555625|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |921|21|True|False|Complications of treatment w/o CC/MCC|0.71009891621966159|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |922|21|True|False|Other injury, poisoning & toxic effect diag w MCC|1.1338358422400974|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |923|21|True|False|Other injury, poisoning & toxic effect diag w/o MCC|0.70706857371143328|          |0.0       |False");

			// Group "22" starts at code 927 with about 12.304, the largest weight after the first
			// few transplant rows. The next two rows fall to about 4.396 and 2.353, so the first
			// two rows in this group differ by a factor of about 2.8.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |927|22|False|True|Extensive burns or full thickness burns w MV 96+ hrs w skin graft|12.304194216099999|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |928|22|False|True|Full thickness burn w skin graft or inhal inj w CC/MCC|4.3955997511591365|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |929|22|False|True|Full thickness burn w skin graft or inhal inj w/o CC/MCC|2.3532621569439507|          |0.0       |False");

			// The flags switch at code 933 in group "22", after a gap from 929. This row mirrors
			// the first row of the group "w/o skin graft" and weighs about 2.663. Against the
			// grafted row, at about 12.304, that is a ratio of roughly 4.6.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |933|22|True|False|Extensive burns or full thickness burns w MV 96+ hrs w/o skin graft|2.6625651222333335|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |934|22|True|False|Full thickness burn w/o skin grft or inhal inj|1.3744527880463862|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |935|22|True|False|Non-extensive burns|1.160513043291036|          |0.0       |False");

			// Group "23" starts at code 939 with a three-level family at about 2.167, 1.682 and
			// 1.353.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |939|23|False|True|O.R. proc w diagnoses of other contact w health services w MCC|2.1671541200499997|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |940|23|False|True|O.R. proc w diagnoses of other contact w health services w CC|1.6823066088166669|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |941|23|False|True|O.R. proc w diagnoses of other contact w health services w/o CC/MCC|1.3530633970500001|          |0.0       |False");

			// The flags switch at code 945 in group "23", after a gap from 941. Rehabilitation
			// forms a CC/MCC pair, about 1.100 and 1.014, one of the narrowest gaps in the table
			// at about 0.086.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |945|23|True|False|Rehabilitation w CC/MCC|1.1004832860333333|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |946|23|True|False|Rehabilitation w/o CC/MCC|1.0143242210333332|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |947|23|True|False|Signs & symptoms w MCC|0.87669765984324544|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |948|23|True|False|Signs & symptoms w/o MCC|0.65421716016756115|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |949|23|True|False|Aftercare w CC/MCC|0.73233808578573401|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |950|23|True|False|Aftercare w/o CC/MCC|0.59476041459533113|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |951|23|True|False|Other factors influencing health status|0.6109101637333334|          |0.0       |False");
			// Group "24" starts at code 955 with no blank line before it. Blank lines play no part
			// in the output, so grouping must be read from the fifth field. Craniotomy for
			// multiple significant trauma, at about 5.103, is a single row.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |955|24|False|True|Craniotomy for multiple significant trauma|5.1027657863833342|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |956|24|False|True|Limb reattachment, hip & femur proc for multiple significant trauma|3.4853815471500003|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |957|24|False|True|Other O.R. procedures for multiple significant trauma w MCC|5.796008329866666|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |958|24|False|True|Other O.R. procedures for multiple significant trauma w CC|4.4785704356166667|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |959|24|False|True|Other O.R. procedures for multiple significant trauma w/o CC/MCC|3.6987605054166672|          |0.0       |False");

			// The flags switch at code 963 in group "24", after a gap from 959. Other multiple
			// significant trauma weighs about 2.299, 1.702 and 1.411.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |963|24|True|False|Other multiple significant trauma w MCC|2.2985473509000003|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |964|24|True|False|Other multiple significant trauma w CC|1.7015052463166667|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |965|24|True|False|Other multiple significant trauma w/o CC/MCC|1.4107586115333333|          |0.0       |False");
			// Group "25" also starts without a blank line, at code 969. HIV with an extensive O.R.
			// procedure forms an MCC-only pair, about 5.139 and 3.685.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |969|25|False|True|HIV w extensive O.R. procedure w MCC|5.1394567386833323|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |970|25|False|True|HIV w extensive O.R. procedure w/o MCC|3.6849334434999998|          |0.0       |False");
			// The flags switch at code 974 in group "25", after a gap from 970. HIV with a major
			// related condition weighs about 2.138, 1.592 and 1.336, followed by a single row at
			// about 1.039.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |974|25|True|False|HIV w major related condition w MCC|2.1381790173333339|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |975|25|True|False|HIV w major related condition w CC|1.5918019940166666|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |976|25|True|False|HIV w major related condition w/o CC/MCC|1.3356832248333335|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |977|25|True|False|HIV w or w/o other related condition|1.0386739540166667|          |0.0       |False");

			// The fifth field here is "0", a single digit, whereas groups "01" to "25" use two
			// digits and the first rows use "99999". String comparison with "00" fails, but
			// parsing gives the integer 0. This group and the "99999" group both lie outside the
			// range 1 to 25.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |981|0|False|True|Extensive O.R. procedure unrelated to principal diagnosis w MCC|4.5167898340833341|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |982|0|False|True|Extensive O.R. procedure unrelated to principal diagnosis w CC|3.5416525934953809|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |983|0|False|True|Extensive O.R. procedure unrelated to principal diagnosis w/o CC/MCC|2.9736719590560341|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |984|0|False|True|Prostatic O.R. procedure unrelated to principal diagnosis w MCC|2.7216843114833331|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |985|0|False|True|Prostatic O.R. procedure unrelated to principal diagnosis w CC|2.0864570208500002|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |986|0|False|True|Prostatic O.R. procedure unrelated to principal diagnosis w/o CC/MCC|1.6705832500166671|          |0.0       |False");
			// Non-extensive O.R. procedures unrelated to the principal diagnosis weigh about
			// 2.850, 2.013 and 1.631. They are the last "False|True" rows in the table.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |987|0|False|True|Non-extensive O.R. proc unrelated to principal diagnosis w MCC|2.8500212506007134|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |988|0|False|True|Non-extensive O.R. proc unrelated to principal diagnosis w CC|2.0134239658797553|          |0.0       |False");
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |989|0|False|True|Non-extensive O.R. proc unrelated to principal diagnosis w/o CC/MCC|1.6310464970169498|          |0.0       |False");
			// The weight is written "0", without a decimal point, and parses to zero as a double
			// or a decimal. Any consumer that divides by a weight, takes a logarithm or treats
			// zero as "missing" must handle this row and the one after it explicitly.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |998|0|True|False|Principal diagnosis invalid as discharge diagnosis|0|          |0.0       |False");
			// The last row, code 999, has the same "True|False" flags and zero weight as the row
			// before it. Code 999 is the highest code in the table, so a consumer can take it as
			// the upper bound of the parsed codes.
			_weightsPath.Add("2007-10-01 00:00:00|2008-09-30 00:00:00|25        |999|0|True|False|Ungroupable|0|          |0.0       |False");
			// Returns the list created at the start of the method, now holding every row in source
			// order. The caller owns it from here, because the method keeps no reference to it.
			return _weightsPath;
		}
	}
}
