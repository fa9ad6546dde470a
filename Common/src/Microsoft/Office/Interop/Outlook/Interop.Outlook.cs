/*
 * Declares the parts of the Outlook COM object model used to build a mail item, as interfaces and
 * enums marked TypeIdentifier so they are treated as equivalent to the same types defined
 * elsewhere by GUID or identifier. Application.CreateItem returns an IDispatch object that a
 * caller casts to MailItem. MailItem's members then set subject, body and format, add recipients
 * and attachments, and display, save or send the item. Calls are dispatched by the DispId on each
 * member.
 */
namespace Microsoft.Office.Interop.Outlook
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Only Add is declared, and the IEnumerable base lets callers loop over the collection with
    /// foreach.
    /// </summary>
    [ComImport, Guid("0006303C-0000-0000-C000-000000000046"), DefaultMember("Item"), TypeIdentifier]
    public interface Attachments : IEnumerable
    {
        /// <summary>
        /// Source is marshalled as a VARIANT, and the optional Type, Position and DisplayName may
        /// be left out by the caller.
        /// </summary>
        [DispId(0x65)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Attachment Add([In, MarshalAs(UnmanagedType.Struct)] object Source, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Type, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Position, [In, Optional, MarshalAs(UnmanagedType.Struct)] object DisplayName);
    }

    [TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlAttachmentType")]
    public enum OlAttachmentType
    {
        olByReference = 4,
        olByValue = 1,
        olEmbeddeditem = 5,
        olOLE = 6
    }

    [TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlBodyFormat")]
    public enum OlBodyFormat
    {
        olFormatHTML = 2,
        olFormatPlain = 1,
        olFormatRichText = 3,
        olFormatUnspecified = 0
    }

    [TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlItemType")]
    public enum OlItemType
    {
        olAppointmentItem = 1,
        olContactItem = 2,
        olDistributionListItem = 7,
        olJournalItem = 4,
        olMailItem = 0,
        olNoteItem = 5,
        olPostItem = 6,
        olTaskItem = 3
    }

    [ComImport, Guid("0006303B-0000-0000-C000-000000000046"), DefaultMember("Item"), TypeIdentifier]
    public interface Recipients : IEnumerable
    {
        [DispId(0x6f)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recipient Add([In, MarshalAs(UnmanagedType.BStr)] string Name);
    }

    /// <summary>
    /// MailItem reuses this GUID and adds no members, so every mail member is declared here.
    /// </summary>
    [ComImport, Guid("00063034-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface _MailItem
    {
        Microsoft.Office.Interop.Outlook.Attachments Attachments { [DispId(0xf815)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        string Body { [DispId(0x9100)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x9100)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        string Subject { [DispId(0x37)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x37)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0xf0a6)]
        void Display([In, Optional, MarshalAs(UnmanagedType.Struct)] object Modal);
        [DispId(0xf048)]
        void Save();

        string HTMLBody { [DispId(0xf404)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0xf404)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        Microsoft.Office.Interop.Outlook.Recipients Recipients { [DispId(0xf814)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0xf075)]
        void Send();

        /// <summary>
        /// BodyFormat takes OlBodyFormat values: 1 plain, 2 HTML, 3 rich text.
        /// </summary>
        Microsoft.Office.Interop.Outlook.OlBodyFormat BodyFormat { [DispId(0xfa49)] get; [DispId(0xfa49)] [param: In] set; }
    }

    /// <summary>
    /// The Outlook application. Its CoClass is the stand-in of stubs/Outlook, so new Application()
    /// builds that class; there is no Outlook and no COM on this machine.
    /// </summary>
    [ComImport, Guid("00063001-0000-0000-C000-000000000046"), CoClass(typeof(ApplicationStandIn)), TypeIdentifier]
    public interface Application
    {
        /// <summary>
        /// Passing olMailItem (0) asks for a new mail item, which is returned as a dispatch object
        /// to be cast to MailItem.
        /// </summary>
        [DispId(0x10a)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateItem([In] Microsoft.Office.Interop.Outlook.OlItemType ItemType);
    }

    [ComImport, Guid("00063034-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface MailItem : _MailItem
    {
    }

    [ComImport, Guid("00063007-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Attachment
    {
    }

    [ComImport, Guid("00063045-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Recipient
    {
    }
}
