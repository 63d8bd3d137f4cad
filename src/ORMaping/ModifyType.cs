/*
 * Record modification kinds as plain sequential codes, not flags.
 */
namespace FennoNex.Framework.Common.ORMaping
{
	public enum ModifyType
	{
		Null = 0x00,
		Insert = 0x01,
		Update = 0x02,
		/// <summary>
		/// Delete is 3, which equals Insert | Update, so these values cannot be combined bitwise.
		/// </summary>
		Delete = 0x03,
		Copy = 0x04
	}
}
