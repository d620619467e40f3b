namespace belnofen.rgp30.designer.RGPDObject
{
	#region AlignType
	/// <summary>
	/// パーツアライン種別
	/// </summary>
	public enum AlignType
	{
		/// <summary>
		/// 左
		/// </summary>
		Lefts = 0,
		/// <summary>
		/// 中央
		/// </summary>
		Centers,
		/// <summary>
		/// 右
		/// </summary>
		Rights,
		/// <summary>
		/// 上
		/// </summary>
		Tops,
		/// <summary>
		/// 上下中央
		/// </summary>
		Middles,
		/// <summary>
		/// 下
		/// </summary>
		Bottoms,
		/// <summary>
		/// グリッドにあわせる
		/// </summary>
		FollowGrid,
		/// <summary>
		/// 横方向均等配置
		/// </summary>
		SpaceEvenlyAcross,
		/// <summary>
		/// 縦方向均等配置
		/// </summary>
		SpaceEvenlyDown
	}
	#endregion

	#region SpacingType
	/// <summary>
	/// 均等配置種別
	/// </summary>
	public enum SpacingType
	{
		/// <summary>
		/// 横配置
		/// </summary>
		MakeHorizontalSpaceingEqual = 0,
		/// <summary>
		/// 縦配置
		/// </summary>
		MakeVerticalSpaceingEqual,
	}
	#endregion
}
