using UnityEngine;

public static partial class Global
{
	public static partial class API
	{
		// 프로젝트에서 에러 발생 시 후 처리 (로그아웃, 재시작 등)는 이곳에서 체크해 주세요.
		public static void HandleProjectErrorOnNetError (Nettention.Proud.ErrorType resultCode)
		{
		}
	}
}
