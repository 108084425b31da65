namespace Dramebex.TwfWebox
{
	/// <summary>
	/// 记录数获取接口
	/// </summary>
	public interface ITwfRecordCount
	{
		int RecordCount();	//页面记录数
	}
}
