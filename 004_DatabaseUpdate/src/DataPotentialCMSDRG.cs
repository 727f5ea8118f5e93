/*
 * Builds a fixed table of pairs of numeric strings and returns it as an ArrayList, taking no input
 * and opening no database connection. Each entry is a two-element string array. Entries are listed
 * in non-decreasing order of their second element, and by ascending first element within a group
 * sharing a second element. Several first elements share one second element. Some values are a
 * first element in one pair and a second element in another, so following pairs from a value can
 * pass through a chain of them.
 */
using System.Collections;
using System.Data.SqlClient;

namespace DatabaseUpdate
{
    /// <summary>
    /// Holds no state; its one static method supplies all of its behaviour.
    /// </summary>
    public class DataPotentialCMSDRG
    {
        /// <summary>
        /// Builds a new ArrayList on every call from literal Add calls, so a caller can change the
        /// list it gets without affecting later calls. Items are untyped objects: a caller must
        /// cast each one to string[] and read index 0 and index 1. No first element appears twice
        /// in the table, so a search on index 0 finds at most one pair.
        /// </summary>
        public static ArrayList GetPotentialCMSDRGUpdateData()
        {
           // Starts empty and is filled in source order, so the order of the Add calls below is
           // the order callers see when they enumerate the list.
           ArrayList result = new ArrayList();

				// Element 0 never repeats across the table. Element 1 is shared by groups of
				// pairs, such as the five pairs ending in "14" a few lines below.
				result.Add(new string[2] {"2", "1"});
				result.Add(new string[2] {"6", "7"});
				result.Add(new string[2] {"8", "7"});
				result.Add(new string[2] {"11", "10"});
				// "12" is the second element here and the first element of the next pair, which
				// ends in "14". Following pairs from "17" therefore gives "12" after one step and
				// "14" after two. This pair sits before the "14" group because entries are ordered
				// by second element.
				result.Add(new string[2] {"17", "12"});
				result.Add(new string[2] {"12", "14"});
				result.Add(new string[2] {"15", "14"});
				result.Add(new string[2] {"16", "14"});
				result.Add(new string[2] {"22", "14"});
				result.Add(new string[2] {"524", "14"});
				result.Add(new string[2] {"19", "18"});
				result.Add(new string[2] {"21", "20"});
				result.Add(new string[2] {"25", "24"});
				result.Add(new string[2] {"29", "28"});
				result.Add(new string[2] {"32", "31"});
				result.Add(new string[2] {"35", "34"});
				result.Add(new string[2] {"47", "46"});
				result.Add(new string[2] {"69", "68"});
				result.Add(new string[2] {"77", "76"});
				result.Add(new string[2] {"80", "79"});
				// "89" is a first element here and, a few lines later, the second element for "90"
				// and "98". Following pairs from "90" therefore reaches "79" in two steps.
				result.Add(new string[2] {"89", "79"});
				result.Add(new string[2] {"91", "81"});
				result.Add(new string[2] {"84", "83"});
				result.Add(new string[2] {"86", "87"});
				result.Add(new string[2] {"88", "87"});
				result.Add(new string[2] {"96", "88"});
				result.Add(new string[2] {"97", "88"});
				result.Add(new string[2] {"101", "88"});
				result.Add(new string[2] {"102", "88"});
				result.Add(new string[2] {"90", "89"});
				result.Add(new string[2] {"98", "89"});
				result.Add(new string[2] {"93", "92"});
				result.Add(new string[2] {"95", "94"});
				// A pair's second element can be larger or smaller than its first. "67" and "71"
				// pair with "96", "96" pairs with "88" a few lines up, and "88" pairs with "87",
				// so "67" reaches "87" in three steps.
				result.Add(new string[2] {"67", "96"});
				result.Add(new string[2] {"71", "96"});
				result.Add(new string[2] {"99", "96"});
				result.Add(new string[2] {"100", "96"});
				result.Add(new string[2] {"111", "110"});
				result.Add(new string[2] {"122", "121"});
				result.Add(new string[2] {"127", "121"});
				result.Add(new string[2] {"129", "121"});
				result.Add(new string[2] {"125", "124"});
				result.Add(new string[2] {"134", "127"});
				result.Add(new string[2] {"138", "127"});
				result.Add(new string[2] {"131", "130"});
				result.Add(new string[2] {"133", "132"});
				result.Add(new string[2] {"140", "132"});
				result.Add(new string[2] {"143", "132"});
				result.Add(new string[2] {"66", "134"});
				result.Add(new string[2] {"136", "135"});
				result.Add(new string[2] {"65", "138"});
				result.Add(new string[2] {"139", "138"});
				result.Add(new string[2] {"141", "138"});
				result.Add(new string[2] {"142", "138"});
				result.Add(new string[2] {"145", "144"});
				result.Add(new string[2] {"147", "146"});
				result.Add(new string[2] {"149", "148"});
				result.Add(new string[2] {"151", "150"});
				result.Add(new string[2] {"153", "152"});
				result.Add(new string[2] {"155", "154"});
				result.Add(new string[2] {"158", "157"});
				result.Add(new string[2] {"160", "159"});
				result.Add(new string[2] {"162", "160"});
				result.Add(new string[2] {"166", "164"});
				result.Add(new string[2] {"165", "165"});
				result.Add(new string[2] {"167", "166"});
				result.Add(new string[2] {"169", "168"});
				result.Add(new string[2] {"171", "170"});
				result.Add(new string[2] {"173", "172"});
				result.Add(new string[2] {"175", "174"});
				result.Add(new string[2] {"182", "174"});
				result.Add(new string[2] {"177", "176"});
				result.Add(new string[2] {"178", "176"});
				result.Add(new string[2] {"181", "180"});
				result.Add(new string[2] {"183", "182"});
				result.Add(new string[2] {"189", "188"});
				result.Add(new string[2] {"192", "191"});
				result.Add(new string[2] {"194", "193"});
				result.Add(new string[2] {"196", "195"});
				result.Add(new string[2] {"198", "197"});
				result.Add(new string[2] {"206", "205"});
				result.Add(new string[2] {"208", "207"});
				result.Add(new string[2] {"211", "210"});
				result.Add(new string[2] {"219", "218"});
				result.Add(new string[2] {"224", "223"});
				result.Add(new string[2] {"227", "226"});
				result.Add(new string[2] {"229", "228"});
				result.Add(new string[2] {"234", "233"});
				result.Add(new string[2] {"237", "235"});
				result.Add(new string[2] {"243", "239"});
				result.Add(new string[2] {"241", "240"});
				result.Add(new string[2] {"245", "244"});
				result.Add(new string[2] {"246", "244"});
				result.Add(new string[2] {"247", "244"});
				result.Add(new string[2] {"248", "244"});
				result.Add(new string[2] {"251", "251"});
				result.Add(new string[2] {"254", "253"});
				result.Add(new string[2] {"258", "257"});
				result.Add(new string[2] {"260", "259"});
				result.Add(new string[2] {"264", "263"});
				result.Add(new string[2] {"265", "263"});
				result.Add(new string[2] {"271", "263"});
				result.Add(new string[2] {"277", "263"});
				result.Add(new string[2] {"280", "263"});
				result.Add(new string[2] {"266", "265"});
				result.Add(new string[2] {"270", "269"});
				result.Add(new string[2] {"273", "272"});
				result.Add(new string[2] {"283", "272"});
				result.Add(new string[2] {"284", "272"});
				result.Add(new string[2] {"275", "274"});
				result.Add(new string[2] {"278", "277"});
				result.Add(new string[2] {"281", "280"});
				result.Add(new string[2] {"293", "292"});
				// "294" and "297" pair with "296", which in turn pairs with "300" two lines below.
				// Adding another pair whose first element is "296" would break the rule that first
				// elements are unique.
				result.Add(new string[2] {"294", "296"});
				result.Add(new string[2] {"297", "296"});
				result.Add(new string[2] {"296", "300"});
				result.Add(new string[2] {"301", "300"});
				result.Add(new string[2] {"305", "304"});
				result.Add(new string[2] {"307", "306"});
				result.Add(new string[2] {"309", "308"});
				result.Add(new string[2] {"311", "310"});
				result.Add(new string[2] {"313", "312"});
				result.Add(new string[2] {"319", "318"});
				result.Add(new string[2] {"321", "320"});
				result.Add(new string[2] {"325", "320"});
				result.Add(new string[2] {"326", "320"});
				result.Add(new string[2] {"327", "320"});
				result.Add(new string[2] {"324", "323"});
				result.Add(new string[2] {"329", "328"});
				result.Add(new string[2] {"332", "331"});
				result.Add(new string[2] {"452", "331"});
				result.Add(new string[2] {"463", "331"});
				result.Add(new string[2] {"464", "331"});
				result.Add(new string[2] {"335", "334"});
				result.Add(new string[2] {"337", "336"});
				result.Add(new string[2] {"347", "346"});
				result.Add(new string[2] {"349", "348"});
				result.Add(new string[2] {"355", "354"});
				result.Add(new string[2] {"359", "358"});
				result.Add(new string[2] {"367", "366"});
				result.Add(new string[2] {"371", "370"});
				result.Add(new string[2] {"373", "372"});
				result.Add(new string[2] {"384", "383"});
				result.Add(new string[2] {"388", "387"});
				result.Add(new string[2] {"390", "389"});
				result.Add(new string[2] {"391", "390"});
				result.Add(new string[2] {"399", "398"});
				result.Add(new string[2] {"402", "401"});
				result.Add(new string[2] {"404", "403"});
				result.Add(new string[2] {"407", "406"});
				result.Add(new string[2] {"414", "413"});
				// The "416" group gathers first elements from across the whole range, including
				// "20" and "320". Both are also second elements elsewhere: "21" pairs with "20"
				// and "321" pairs with "320", so each of those reaches "416" in two steps.
				result.Add(new string[2] {"20", "416"});
				result.Add(new string[2] {"242", "416"});
				result.Add(new string[2] {"320", "416"});
				result.Add(new string[2] {"419", "416"});
				result.Add(new string[2] {"420", "416"});
				result.Add(new string[2] {"443", "442"});
				result.Add(new string[2] {"445", "444"});
				result.Add(new string[2] {"450", "449"});
				result.Add(new string[2] {"467", "449"});
				result.Add(new string[2] {"453", "452"});
				result.Add(new string[2] {"455", "454"});
				result.Add(new string[2] {"466", "465"});
				result.Add(new string[2] {"479", "478"});
				result.Add(new string[2] {"490", "489"});
				result.Add(new string[2] {"494", "493"});
				result.Add(new string[2] {"498", "497"});
				result.Add(new string[2] {"500", "499"});
				result.Add(new string[2] {"502", "501"});
				result.Add(new string[2] {"507", "506"});
				result.Add(new string[2] {"509", "508"});
				result.Add(new string[2] {"511", "510"});
				result.Add(new string[2] {"517", "516"});
				result.Add(new string[2] {"520", "519"});
				result.Add(new string[2] {"522", "521"});
				result.Add(new string[2] {"523", "521"});
				result.Add(new string[2] {"527", "526"});
				result.Add(new string[2] {"530", "529"});
				result.Add(new string[2] {"532", "531"});
				result.Add(new string[2] {"534", "533"});
				result.Add(new string[2] {"536", "535"});
				result.Add(new string[2] {"538", "537"});
				result.Add(new string[2] {"540", "539"});
				// The list holds one entry per Add call above. No code here checks pairs against
				// one another, so uniqueness of first elements and the sort order hold only while
				// edits keep them.
				return result;
        }
    }
}
