public enum GAME_SND
{
	SND_MAINMENU_BGM	= 0,					// 메인 타이틀 BGM
	SND_STAGESEL_BGM,							// 스테이지 선택 BGM
	SND_MAINGAME_BGM,							// 메인게임 BGM
	SND_STAGEWIN_BGM,							// 스테이지 승리 BGM
	SND_STAGELOSE_BGM,							// 스테이지 패배 BGM
	SND_BGM5,									// 보스 BGM
	/// <summary>
	/// This is pinned at 7, leaving 6 unused. Later members follow on from it, so SND_MAX is 17.
	/// </summary>
	SND_EXPLO1			= 7,					// 기본 폭팔음
	SND_EXPLO2,									// 특별한 폭파음( 항공모함과 전함 등 큰 폭파음 )
	SND_TYPING,									// 타이핑 소리
	SND_BUTTON,									// 버튼 클릭 소리
	SND_TANK,									// 일본 시작시 나오는 소리
	SND_PROP,									// 일본 시작시 나오는 소리
	SND_COMBINE_SOLDIER,						// 전투 시작시 나오는 소리
	SND_WEHRMACHT_SOLDIER,						// 전투 시작시 나오는 소리
	SND_SOVIET_SOLDIER,							// 전투 시작시 나오는 소리
	SND_JAPAN_SOLDIER,							// 전투 시작시 나오는 소리

	SND_MAX
};

enum OP_BUTTON
{
	OP_NONE = 0,
	OP_BGM	,									// 옵션 BGM
	OP_SOUND ,									// 옵션 SOUND
	OP_VIBRATION ,								// 옵션 진동
	OP_MAX	
	
};

enum eLanguage
{
	LANGUAGE_KR = 0,							// 한국어
	LANGUAGE_EN = 1,							// 영어
	LANGUAGE_ZH = 2								// 중국어
};

enum LangCode
{
	/// <summary>
	/// This follows the same 0, 1, 2 order as eLanguage.
	/// </summary>
	ko = 0,
	en = 1,
	cn = 2
};

enum SKILL_TYPE
{
	SKILL_ADD = 0,								// 병력 추가
	SKILL_ATTACK = 1,							// 공습
	SKILL_NUCLEAR = 2							// 핵 공격
};

enum GAME_MODE
{
	GM_EASY = 0,
	GM_NORMAL = 1,
	GM_HARD = 2
};

enum Result
{
	/// <summary>
	/// This is kept equal to ERR_CODE.ERR_SUCCESS, which is zero.
	/// </summary>
	Execute_Success = 0							// ERR_CODE.ERR_SUCCESS
};
