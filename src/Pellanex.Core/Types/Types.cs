/*
 * Enumerations shared across the core for address kinds, note kinds, recall priority, report
 * output, and the email, export and report processing modes.
 */
namespace Pellanex.Core.Types
{
	#region Enumerators

	public enum enumAddressType
	{
		/// <summary>
		/// Values run from 1 to 10 and then jump to 99 for the last member, so they aren't
		/// contiguous.
		/// </summary>
		DomesticAddress = 1,
		InternationalAddress = 2,
		PostalDeliveryAddress = 3,
		ParcelDeliveryAddress = 4,
		HomeDeliveryAddress = 5,
		WorkDeliveryAddress = 6,
		BusinessAddress = 7,
		InvoiceAddress = 8,
		CollectionAddress = 9,
		DeliveryAddress = 10,
		FPSAddress = 99
	}

	public enum enumNoteType
	{
		Note = 1,
		Recall = 2,
		Appointment = 3,
        Customer = 4,
        /// <summary>
        /// Members after Customer take implicit values from 5 upward, ending with Vehicle at 17;
        /// inserting a member in the middle shifts every later value.
        /// </summary>
        Site,
        Delivery,
        Agreement,
        Contractor,
        Notification,
        Job,
        Estimate,
        Invoice,
        RecallResult,
        SiteDelivery,
        PlacementItem,
        AgreementItem,
        Vehicle
    }

	public enum enumRecallPriority
	{
		Complaint = 1,
		Normal = 2
	}

	public enum enumReportPrintType
	{
		/// <summary>
		/// Values start at 1, so default(enumReportPrintType), which is 0, matches no member.
		/// </summary>
		View = 1,
		Print = 2,
		Export = 3,
		Email = 4
	};

	public enum EmailProcessorType
	{
		Send,
		EditAndSend
	}

	public enum ExportProcessorType
	{
		Export
	}

	public enum ReportProcessorType
	{
		/// <summary>
		/// No values are set explicitly, so View is 0 and ViewWithPrintChecks is 4.
		/// </summary>
		View,
		ViewDialog,
		PrintDialog,
		PrintDialogMultiple,
		ViewWithPrintChecks,
	}

	#endregion Enumerators
}
