/*
 * Approval states for a record: none, accepted or rejected.
 */
namespace FennoNex.Framework.Common.ORMaping
{
	public enum ApproveType
	{
		/// <summary>
		/// Zero is the enum default, so an unset value reads as Null.
		/// </summary>
		Null = 0x00,
		Accept = 0x01,
		Reject = 0x02
	}
}
