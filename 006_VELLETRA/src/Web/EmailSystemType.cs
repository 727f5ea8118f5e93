/*
 * Enumerates two mail systems, SMTP or MAPI, numbered 0 and 1.
 */
namespace VELLETRA.Web
{
    public enum EmailSystemType
    {
        SMTP,
        MAPI
    }
}
