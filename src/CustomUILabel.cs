/*
 * Keeps a label's settings in serialized fields and mirrors them onto two child UILabels: an
 * origin, and a shadow drawn one depth lower and offset by m_shadowPos. Each setter stores its
 * value, and pushes it to the children only when IsConnect finds both labels and a font. Some
 * settings reach the shadow in altered form: encoding off, symbols none, and the effect color as
 * its text color. OnSelectFont is the setup path: it creates missing children, assigns the font so
 * IsConnect can pass, replays every stored value through its setter, then Init places the labels
 * and makes them pixel-perfect.
 */
using UnityEngine;
using System.Text;

//group MenuPlus Custom NGUI

[ExecuteInEditMode]
public class CustomUILabel : MonoBehaviour
{
	public UILabel m_origin;
	public UILabel m_shadow;
	
	[SerializeField][HideInInspector]string m_text = string.Empty;
	[HideInInspector][SerializeField] private UIFont m_Font;							// uifont
	[HideInInspector][SerializeField] int m_MaxLineCount = 1;							// max line
	[HideInInspector][SerializeField] private int m_LineWidth;							// line width
	[HideInInspector][SerializeField] bool m_Password = false;							// password character
	[HideInInspector][SerializeField] bool m_supportEncoding = true;					// support font encode
	[SerializeField] [HideInInspector] private UIFont.SymbolStyle m_symbolStyle;			// symbol_style
	[HideInInspector][SerializeField] private UILabel.Effect m_effectStyle;							// effect style
	[SerializeField][HideInInspector] private float m_FontSize;							// fontsize
	[SerializeField][HideInInspector] private int m_depth;
	[SerializeField][HideInInspector] Color m_effectColor = new Color(0, 0, 0, 1);			// effect font color
	[SerializeField] [HideInInspector] private Color m_color = UnityEngine.Color.white;		// font color
	[SerializeField] [HideInInspector] private UIWidget.Pivot m_pivot = UIWidget.Pivot.Center;					
	
	/// <summary>
	/// Init puts the origin at zero and the shadow at this offset, so the shadow sits 2 units right
	/// of and 2 units below the text.
	/// </summary>
	Vector2 m_shadowPos = new Vector2(2.0f, -2.0f);
	
	
	public UIFont font
	{
		get
		{
			return m_Font;
		}
		set
		{
			m_Font	= value;
			if(IsConnect() == true)
			{
				m_origin.font = value;
				m_shadow.font = value;
			}
		}
	}
	public string text
	{
		get
		{
			return m_text;
		}
		set
		{
			m_text	= value;
			if(IsConnect() == true)
			{
				m_origin.text = value;
				// The shadow gets the text with its color tags stripped, so its characters are
				// drawn only in the shadow's own color.
				m_shadow.text = SetShadowText(value);
			}
		}
	}
	public int lineWidth
	{
		get
		{
			return m_LineWidth;
		}
		set
		{
			m_LineWidth = value;
			if(IsConnect() == true)
			{
				m_origin.lineWidth = value;
				m_shadow.lineWidth = value;
			}
		}
	}
	public int maxLineCount
	{
		get
		{
			return m_MaxLineCount;
		}
		set
		{
			m_MaxLineCount = value;
			if(IsConnect() == true)
			{
				m_origin.maxLineCount = value;
				m_shadow.maxLineCount = value;
			}
		}
	}
	public bool password
	{
		get
		{
			return m_Password;
		}
		set
		{
			m_Password = value;
			if(IsConnect() == true)
			{
				m_origin.password = value;
				m_shadow.password = value;
			}
		}
	}
	public bool supportEncoding
	{
		get
		{
			return m_supportEncoding;
		}
		set
		{
			m_supportEncoding = value;
			if(IsConnect() == true)
			{
				m_origin.supportEncoding = value;
				// The shadow always gets false whatever the value. Reassigning text afterwards
				// recomputes the shadow text under the new m_supportEncoding.
				m_shadow.supportEncoding = false;
			}
			
			//shadowtext	display
			text = m_text;
		}
	}
	public UIFont.SymbolStyle symbolStyle
	{
		get
		{
			return m_symbolStyle;
		}
		set
		{
			m_symbolStyle = value;
			if(IsConnect() == true)
			{
				m_origin.symbolStyle = value;
				m_shadow.symbolStyle = UIFont.SymbolStyle.None;
			}
		}
	}
	public UILabel.Effect effectStyle
	{
		get
		{
			return m_effectStyle;
		}
		set
		{
			m_effectStyle = value;
			if(IsConnect() == true)
			{
				//origin label -> none
				m_origin.effectStyle = UILabel.Effect.None;
				m_shadow.effectStyle = UILabel.Effect.None;
			}
		}
	}
	public Color effectColor
	{
		get
		{
			return m_effectColor;
		}
		set
		{
			m_effectColor = value;
			if(IsConnect() == true)
			{
				// The effect color becomes the shadow label's text color. The color setter below
				// touches only the origin.
				m_shadow.color	= value;
			}
		}
	}
	public float fontSize
	{
		get
		{
			return m_FontSize;
		}
		set
		{
			m_FontSize = value;
			if(IsConnect() == true)
			{
				m_origin.transform.localScale	= new Vector3(value, value, 1.0f);
				m_shadow.transform.localScale	= new Vector3(value, value, 1.0f);
			}
			
			// This object's scale is reset to one, so the visible size comes only from the
			// children's localScale.
			transform.localScale	= Vector3.one;
		}
	}
	public int depth
	{
		get
		{
			return m_depth;
		}
		set
		{
			m_depth	= value;
			// Once connected, the shadow is given depth value - 1 so it renders behind the origin.
			if(IsConnect() == true)
			{
				// origin
				m_origin.depth = value;
				// shadow
				m_shadow.depth = value - 1;
			}
		}
	}
	public Color color
	{
		get
		{
			return m_color;
		}
		set
		{
			m_color = value;
			if(IsConnect() == true)
			{
				m_origin.color	= value;
			}
		}
	}
	public UIWidget.Pivot pivot
	{
		get
		{
			return m_pivot;
		}
		set
		{
			m_pivot = value;
			if(IsConnect() == true)
			{
				m_origin.pivot	= value;
				m_shadow.pivot	= value;
			}
		}
	}

	/// <summary>
	/// Label는 생성때 Create를 먼저 할 수는 없으니, Content Component에서 OnSelectFont를 통해 생성한다.
	/// 이후 다르게 생성되는 경로가 생길지 모르니, 우선 해당 값이 설정되어 있는지 먼저 체크한다.
	/// </summary>
	private bool IsConnect()
	{
		// Setters that run before a font is assigned only store their values; OnSelectFont replays
		// them later.
		if(m_origin != null && m_shadow != null && m_Font != null && m_Font != null)
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Shadow에 출력될 Text에 처리할 로직
	/// </summary>
	private string SetShadowText(string str)
	{
		if(m_supportEncoding == true)
		{
			// Example: "[ff0000]Hi[-]" becomes "Hi". At i=0 the ']' sits at i+7, so 8 characters
			// are skipped; "[-]" is skipped as 3. Any '[' with ']' exactly 7 places later is
			// dropped this way, whatever lies between.
			StringBuilder sb = new StringBuilder();
		
			for (int i = 0; i < str.Length; ++i)
			{
				char c = str[i];
				
				if(c == '[')
				{
					if(i + 2 < str.Length)
					{
						//color reset	-> 원본 텍스트의 최초 글짜부터 색깔변경이 이루어져서 속도 저하
						if (str[i+1] == '-' && str[i+2] == ']')
						{
							i += 2; continue;
						}
						if (i + 7 < str.Length && str[i + 7] == ']')
						{
							i += 7; continue;
						}
					}
				}
				
				sb.Append(c);
			}
		
			return sb.ToString();
		}
	
		return str;
	}
	
	
	
	/// <summary>
	/// Label 정렬
	/// </summary>
	public void MakePixelPerfect()
	{
		// 연결된 경우만 사용가능
		if(IsConnect() == true)
		{
			// The origin's x scale after pixel-perfect is then written back through fontSize, so
			// both labels end up with the same scale.
			m_origin.MakePixelPerfect();
			m_shadow.MakePixelPerfect();
			
			// MakePixelPerfect 에서 Size을 변경했을 경우에 출력 및 정렬 오류 가능성이 있기 때문에
			// localScale 수치로 적용하도록 한다.
			fontSize = m_origin.transform.localScale.x;
		}
	}
	
	
	
	/// <summary>
	/// FontType이 변경될 경우 폰트 교체 및 재정의
	/// </summary>
	public void OnSelectFont(UIFont uiFont)
	{
		// Create must come first and font second. Until m_Font is set, IsConnect fails and the
		// setters that follow would not reach the labels.
		Create();
		font = uiFont;
		lineWidth = m_LineWidth;
		maxLineCount = m_MaxLineCount;
		password = m_Password;
		symbolStyle = m_symbolStyle;
		effectStyle = m_effectStyle;
		effectColor = m_effectColor;
		color = m_color;
		depth = m_depth;
		pivot = m_pivot;
		// This runs last because its setter reassigns text, which fills both labels with the
		// stored string.
		supportEncoding = m_supportEncoding;
		Init();
	}
	
	/// <summary>
	/// 폰트 초기화
	/// </summary>
	public void Init()
	{
		if(IsConnect() == true)
		{
			//origin, shadow 위치 설정
			m_origin.transform.localPosition = Vector3.zero;
			m_shadow.transform.localPosition = new Vector3(m_shadowPos.x, m_shadowPos.y, 0.0f);
			
			MakePixelPerfect();
		}
	}
	private void Create()
	{
		if(m_origin == null)
		{
			// Only missing children are made, each parented under this transform, so repeated font
			// changes reuse the existing labels.
			GameObject	go = new GameObject("Origin");
			go.transform.parent	= transform;
			m_origin	= go.AddComponent(typeof(UILabel)) as UILabel;
		}
		if(m_shadow == null)
		{
			GameObject	go = new GameObject("Shadow");
			go.transform.parent	= transform;
			m_shadow	= go.AddComponent(typeof(UILabel)) as UILabel;
		}
	}
}
