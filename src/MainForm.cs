/*
 * Turns one left click anywhere on the screen into a color readout. The pick button installs a
 * global low-level mouse hook, and the next left-button press reaches MouseHookCallback. The
 * callback reads the click point, samples that screen pixel through the desktop device context,
 * shows it as a swatch, an RGB triple and a hex code, and then removes the hook. The color name
 * comes from GetNearestColorName, which scans every KnownColor and translates the winner through
 * GetColorNameBylang, using the language captured in the constructor. hookId is the shared state:
 * it is non-zero while a hook is installed and is reset to zero once the pick is done.
 */
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;

/// <summary>
/// Mirrors the native point structure. C# structs default to sequential layout, so x must stay
/// before y for the marshaller to read the hook data correctly.
/// </summary>
public struct POINT
{
    public int x;
    public int y;
}
/// <summary>
/// Managed copy of the data a low-level mouse hook receives through lParam. Field order and types
/// follow the native layout, so reordering or resizing any field shifts every later one when
/// Marshal.PtrToStructure reads it. Only pt is used here, and it holds screen coordinates, which is
/// what GetPixel on the desktop device context expects.
/// </summary>
public struct MSLLHOOKSTRUCT
{
    public POINT pt;
    public uint mouseData;
    public uint flags;
    public uint time;
    /// <summary>
    /// Pointer-sized, so the struct's size differs between 32-bit and 64-bit processes; it must
    /// stay IntPtr.
    /// </summary>
    public IntPtr dwExtraInfo;
}

namespace TellMeColor
{
    public partial class MainForm : Form
    {
        //鼠标钩子
        const int WH_MOUSE_LL = 14;
        /// <summary>
        /// The wParam value that marks a left-button press in the hook callback; the callback
        /// ignores every other mouse message, including button release and movement.
        /// </summary>
        const int WM_LBUTTONDOWN = 0x201;
        /// <summary>
        /// The signature the native hook calls back into. It must match the low-level mouse
        /// procedure exactly, because the delegate is marshalled to a function pointer.
        /// </summary>
        delegate IntPtr LowLevelMouseProc(int nCode, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Holds the delegate passed to SetWindowsHookEx. Native code keeps only the function
        /// pointer, so without this field the delegate could be garbage-collected while the hook is
        /// still live, and the next mouse event would call into freed memory.
        /// </summary>
        LowLevelMouseProc hookCallback;
        /// <summary>
        /// Called with IntPtr.Zero to get a device context for the whole screen; each such handle
        /// has to be released with ReleaseDC.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern IntPtr GetDC(IntPtr hwnd);

        /// <summary>
        /// Returns the pixel as a COLORREF, with red in the low byte, then green, then blue.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true, ExactSpelling = true)]
        static extern uint GetPixel(IntPtr hdc, int nXPos, int nYPos);

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true, ExactSpelling = true)]
        static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);

        /// <summary>
        /// Thread id 0 makes the hook global, so it sees clicks in every application, not just in
        /// this form.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr SetWindowsHookEx(int idHook, LowLevelMouseProc lpfn, IntPtr hMod, uint dwThreadId);

        [DllImport("user32.dll", SetLastError = true)]
        static extern bool UnhookWindowsHookEx(IntPtr hhk);

        /// <summary>
        /// Passes the event on to other hooks. The callback returns its result, so the click still
        /// reaches the window under the cursor.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern IntPtr GetModuleHandle(string lpModuleName);
        /// <summary>
        /// Handle of the installed hook, or IntPtr.Zero when none is installed; btnPick_Click and
        /// MouseHookCallback both test or reset it.
        /// </summary>
        IntPtr hookId = IntPtr.Zero;
        //日本語
        Dictionary<KnownColor, string> KnownColorJapanese = new Dictionary<KnownColor, string>()
        {
            { KnownColor.AliceBlue,"アリスブルー"},
            { KnownColor.AntiqueWhite,"アンティークホワイト"},
            { KnownColor.Aqua,"アクア"},
            { KnownColor.Aquamarine,"アクアマリン"},
            { KnownColor.Azure,"アズール"},
            { KnownColor.Beige,"ベージュ"},
            { KnownColor.Bisque,"ビスク"},
            { KnownColor.Black,"黒"},
            { KnownColor.BlanchedAlmond,"ブランチドアーモンド"},
            { KnownColor.Blue,"青"},
            { KnownColor.BlueViolet,"青紫"},
            { KnownColor.Brown,"茶色"},
            { KnownColor.BurlyWood,"バーリウッド"},
            { KnownColor.CadetBlue,"カデットブルー"},
            { KnownColor.Chartreuse,"シャルトリューズ"},
            { KnownColor.Chocolate,"チョコレート"},
            { KnownColor.Coral,"コーラル"},
            { KnownColor.CornflowerBlue,"コーンフラワーブルー"},
            { KnownColor.Cornsilk,"コーンシルク"},
            { KnownColor.Crimson,"クリムゾン"},
            { KnownColor.Cyan,"シアン"},
            { KnownColor.DarkBlue,"濃青"},
            { KnownColor.DarkCyan,"濃シアン"},
            { KnownColor.DarkGoldenrod,"濃ゴールデンロッド"},
            { KnownColor.DarkGray,"濃灰色"},
            { KnownColor.DarkGreen,"濃緑"},
            { KnownColor.DarkKhaki,"濃カーキ"},
            { KnownColor.DarkMagenta,"濃マゼンタ"},
            { KnownColor.DarkOliveGreen,"濃オリーブグリーン"},
            { KnownColor.DarkOrange,"濃オレンジ"},
            { KnownColor.DarkOrchid,"濃オーキッド"},
            { KnownColor.DarkRed,"濃赤"},
            { KnownColor.DarkSalmon,"濃サーモン"},
            { KnownColor.DarkSeaGreen,"濃シーグリーン"},
            { KnownColor.DarkSlateBlue,"濃スレートブルー"},
            { KnownColor.DarkSlateGray,"濃スレートグレー"},
            { KnownColor.DarkTurquoise,"濃ターコイズ"},
            { KnownColor.DarkViolet,"濃紫"},
            { KnownColor.DeepPink,"ディープピンク"},
            { KnownColor.DeepSkyBlue,"ディープスカイブルー"},
            { KnownColor.DimGray,"ダークグレー"},
            { KnownColor.DodgerBlue,"ドジャーブルー"},
            { KnownColor.Firebrick,"ファイアブリック"},
            { KnownColor.FloralWhite,"フローラルホワイト"},
            { KnownColor.ForestGreen,"フォレストグリーン"},
            { KnownColor.Fuchsia,"フクシャ"},
            { KnownColor.Gainsboro,"ゲインズボロ"},
            { KnownColor.GhostWhite,"ゴーストホワイト"},
            { KnownColor.Gold,"金色"},
            { KnownColor.Goldenrod,"ゴールデンロッド"},
            { KnownColor.Gray,"灰色"},
            { KnownColor.Green,"緑"},
            { KnownColor.GreenYellow,"緑黄色"},
            { KnownColor.Honeydew,"ハニーデュー"},
            { KnownColor.HotPink,"ホットピンク"},
            { KnownColor.IndianRed,"インディアンレッド"},
            { KnownColor.Indigo,"インディゴ"},
            { KnownColor.Ivory,"アイボリー"},
            { KnownColor.Khaki,"カーキ"},
            { KnownColor.Lavender,"ラベンダー"},
            { KnownColor.LavenderBlush,"ラベンダーブラッシュ"},
            { KnownColor.LawnGreen,"ローングリーン"},
            { KnownColor.LemonChiffon,"レモンシフォン"},
            { KnownColor.LightBlue,"ライトブルー"},
            { KnownColor.LightCoral,"ライトコーラル"},
            { KnownColor.LightCyan,"ライトシアン"},
            { KnownColor.LightGoldenrodYellow,"ライトゴールデンロッドイエロー"},
            { KnownColor.LightGray,"ライトグレー"},
            { KnownColor.LightGreen,"ライトグリーン"},
            { KnownColor.LightPink,"ライトピンク"},
            { KnownColor.LightSalmon,"ライトサーモン"},
            { KnownColor.LightSeaGreen,"ライトシーグリーン"},
            { KnownColor.LightSkyBlue,"ライトスカイブルー"},
            { KnownColor.LightSlateGray,"ライトスレートグレー"},
            { KnownColor.LightSteelBlue,"ライトスチールブルー"},
            { KnownColor.LightYellow,"薄黄色"},
            { KnownColor.Lime,"ライム"},
            { KnownColor.LimeGreen,"ライムグリーン"},
            { KnownColor.Linen,"リネン"},
            { KnownColor.Magenta,"マゼンタ"},
            { KnownColor.Maroon,"栗色"},
            { KnownColor.MediumAquamarine,"ミディアムアクアマリン"},
            { KnownColor.MediumBlue,"ミディアムブルー"},
            { KnownColor.MediumOrchid,"ミディアムオーキッド"},
            { KnownColor.MediumPurple,"ミディアムパープル"},
            { KnownColor.MediumSeaGreen,"ミディアムシーグリーン"},
            { KnownColor.MediumSlateBlue,"ミディアムスレートブルー"},
            { KnownColor.MediumSpringGreen,"ミディアムスプリンググリーン"},
            { KnownColor.MediumTurquoise,"ミディアムターコイズ"},
            { KnownColor.MediumVioletRed,"ミディアムバイオレットレッド"},
            { KnownColor.MidnightBlue,"ミッドナイトブルー"},
            { KnownColor.MintCream,"ミントクリーム"},
            { KnownColor.MistyRose,"ミスティローズ"},
            { KnownColor.Moccasin,"モカシン"},
            { KnownColor.NavajoWhite,"ナバホホワイト"},
            { KnownColor.Navy,"紺色"},
            { KnownColor.OldLace,"オールドレース"},
            { KnownColor.Olive,"オリーブ"},
            { KnownColor.OliveDrab,"オリーブドラブ"},
            { KnownColor.Orange,"オレンジ"},
            { KnownColor.OrangeRed,"オレンジレッド"},
            { KnownColor.Orchid,"オーキッド"},
            { KnownColor.PaleGoldenrod,"ペールゴールデンロッド"},
            { KnownColor.PaleGreen,"ペールグリーン"},
            { KnownColor.PaleTurquoise,"ペールターコイズ"},
            { KnownColor.PaleVioletRed,"ペールバイオレットレッド"},
            { KnownColor.PapayaWhip,"パパイヤホイップ"},
            { KnownColor.PeachPuff,"ピーチパフ"},
            { KnownColor.Peru,"ペルー"},
            { KnownColor.Pink,"ピンク"},
            { KnownColor.Plum,"プラム"},
            { KnownColor.PowderBlue,"パウダーブルー"},
            { KnownColor.Purple,"紫"},
            { KnownColor.Red,"赤"},
            { KnownColor.RosyBrown,"ロージーブラウン"},
            { KnownColor.RoyalBlue,"ロイヤルブルー"},
            { KnownColor.SaddleBrown,"サドルブラウン"},
            { KnownColor.Salmon,"サーモン"},
            { KnownColor.SandyBrown,"サンディブラウン"},
            { KnownColor.SeaGreen,"シーグリーン"},
            { KnownColor.SeaShell,"シーシェル"},
            { KnownColor.Sienna,"シエナ"},
            { KnownColor.Silver,"銀色"},
            { KnownColor.SkyBlue,"スカイブルー"},
            { KnownColor.SlateBlue,"スレートブルー"},
            { KnownColor.SlateGray,"スレートグレー"},
            { KnownColor.Snow,"スノー"},
            { KnownColor.SpringGreen,"スプリンググリーン"},
            { KnownColor.SteelBlue,"スチールブルー"},
            { KnownColor.Tan,"タン"},
            { KnownColor.Teal,"ティール"},
            { KnownColor.Thistle,"シスル"},
            { KnownColor.Tomato,"トマト"},
            { KnownColor.Turquoise,"ターコイズ"},
            { KnownColor.Violet,"バイオレット"},
            { KnownColor.Wheat,"ウィート"},
            { KnownColor.White,"白"},
            { KnownColor.WhiteSmoke,"ホワイトスモーク"},
            { KnownColor.Yellow,"黄色"},
            { KnownColor.YellowGreen,"黄緑"},
        };

        //中国語
        Dictionary<KnownColor, string> KnownColorChinese = new Dictionary<KnownColor, string>()
        {
            { KnownColor.AliceBlue,"爱丽丝蓝"},
            { KnownColor.AntiqueWhite,"古董白"},
            { KnownColor.Aqua,"水色"},
            { KnownColor.Aquamarine,"海蓝宝石色"},
            { KnownColor.Azure,"天蓝色"},
            { KnownColor.Beige,"米色"},
            { KnownColor.Bisque,"陶坯色"},
            { KnownColor.Black,"黑色"},
            { KnownColor.BlanchedAlmond,"杏仁白"},
            { KnownColor.Blue,"蓝色"},
            { KnownColor.BlueViolet,"蓝紫色"},
            { KnownColor.Brown,"棕色"},
            { KnownColor.BurlyWood,"硬木色"},
            { KnownColor.CadetBlue,"军服蓝"},
            { KnownColor.Chartreuse,"黄绿色"},
            { KnownColor.Chocolate,"巧克力色"},
            { KnownColor.Coral,"珊瑚色"},
            { KnownColor.CornflowerBlue,"矢车菊蓝"},
            { KnownColor.Cornsilk,"玉米丝色"},
            { KnownColor.Crimson,"深红色"},
            { KnownColor.Cyan,"青色"},
            { KnownColor.DarkBlue,"深蓝色"},
            { KnownColor.DarkCyan,"深青色"},
            { KnownColor.DarkGoldenrod,"深金麒麟色"},
            { KnownColor.DarkGray,"深灰色"},
            { KnownColor.DarkGreen,"深绿色"},
            { KnownColor.DarkKhaki,"深卡其色"},
            { KnownColor.DarkMagenta,"深洋红"},
            { KnownColor.DarkOliveGreen,"深橄榄绿"},
            { KnownColor.DarkOrange,"深橙色"},
            { KnownColor.DarkOrchid,"深兰花紫"},
            { KnownColor.DarkRed,"深红色"},
            { KnownColor.DarkSalmon,"深鲑红"},
            { KnownColor.DarkSeaGreen,"深海绿色"},
            { KnownColor.DarkSlateBlue,"深板岩蓝"},
            { KnownColor.DarkSlateGray,"深板岩灰"},
            { KnownColor.DarkTurquoise,"深绿松石色"},
            { KnownColor.DarkViolet,"深紫色"},
            { KnownColor.DeepPink,"深粉色"},
            { KnownColor.DeepSkyBlue,"深天蓝"},
            { KnownColor.DimGray,"暗灰色"},
            { KnownColor.DodgerBlue,"道奇蓝"},
            { KnownColor.Firebrick,"火砖色"},
            { KnownColor.FloralWhite,"花白"},
            { KnownColor.ForestGreen,"森林绿"},
            { KnownColor.Fuchsia,"紫红色"},
            { KnownColor.Gainsboro,"庚斯博罗灰"},
            { KnownColor.GhostWhite,"幽灵白"},
            { KnownColor.Gold,"金色"},
            { KnownColor.Goldenrod,"金麒麟色"},
            { KnownColor.Gray,"灰色"},
            { KnownColor.Green,"绿色"},
            { KnownColor.GreenYellow,"绿黄色"},
            { KnownColor.Honeydew,"蜜瓜色"},
            { KnownColor.HotPink,"亮粉色"},
            { KnownColor.IndianRed,"印度红"},
            { KnownColor.Indigo,"靛蓝"},
            { KnownColor.Ivory,"象牙色"},
            { KnownColor.Khaki,"卡其色"},
            { KnownColor.Lavender,"薰衣草色"},
            { KnownColor.LavenderBlush,"薰衣草腮红"},
            { KnownColor.LawnGreen,"草坪绿"},
            { KnownColor.LemonChiffon,"柠檬绸色"},
            { KnownColor.LightBlue,"淡蓝色"},
            { KnownColor.LightCoral,"淡珊瑚色"},
            { KnownColor.LightCyan,"淡青色"},
            { KnownColor.LightGoldenrodYellow,"淡金麒麟黄"},
            { KnownColor.LightGray,"浅灰色"},
            { KnownColor.LightGreen,"浅绿色"},
            { KnownColor.LightPink,"浅粉色"},
            { KnownColor.LightSalmon,"浅鲑红"},
            { KnownColor.LightSeaGreen,"浅海绿色"},
            { KnownColor.LightSkyBlue,"浅天蓝"},
            { KnownColor.LightSlateGray,"浅板岩灰"},
            { KnownColor.LightSteelBlue,"浅钢蓝"},
            { KnownColor.LightYellow,"淡黄色"},
            { KnownColor.Lime,"酸橙色"},
            { KnownColor.LimeGreen,"酸橙绿"},
            { KnownColor.Linen,"亚麻色"},
            { KnownColor.Magenta,"洋红"},
            { KnownColor.Maroon,"栗色"},
            { KnownColor.MediumAquamarine,"中海蓝宝石色"},
            { KnownColor.MediumBlue,"中蓝色"},
            { KnownColor.MediumOrchid,"中兰花紫"},
            { KnownColor.MediumPurple,"中紫色"},
            { KnownColor.MediumSeaGreen,"中海绿色"},
            { KnownColor.MediumSlateBlue,"中板岩蓝"},
            { KnownColor.MediumSpringGreen,"中春绿"},
            { KnownColor.MediumTurquoise,"中绿松石色"},
            { KnownColor.MediumVioletRed,"中紫红"},
            { KnownColor.MidnightBlue,"午夜蓝"},
            { KnownColor.MintCream,"薄荷奶油色"},
            { KnownColor.MistyRose,"薄雾玫瑰色"},
            { KnownColor.Moccasin,"鹿皮色"},
            { KnownColor.NavajoWhite,"纳瓦霍白"},
            { KnownColor.Navy,"海军蓝"},
            { KnownColor.OldLace,"旧蕾丝色"},
            { KnownColor.Olive,"橄榄色"},
            { KnownColor.OliveDrab,"橄榄褐色"},
            { KnownColor.Orange,"橙色"},
            { KnownColor.OrangeRed,"橙红色"},
            { KnownColor.Orchid,"兰花紫"},
            { KnownColor.PaleGoldenrod,"苍金麒麟色"},
            { KnownColor.PaleGreen,"苍绿色"},
            { KnownColor.PaleTurquoise,"苍绿松石色"},
            { KnownColor.PaleVioletRed,"苍紫红"},
            { KnownColor.PapayaWhip,"番木瓜色"},
            { KnownColor.PeachPuff,"桃色"},
            { KnownColor.Peru,"秘鲁色"},
            { KnownColor.Pink,"粉色"},
            { KnownColor.Plum,"梅子色"},
            { KnownColor.PowderBlue,"粉蓝色"},
            { KnownColor.Purple,"紫色"},
            { KnownColor.Red,"红色"},
            { KnownColor.RosyBrown,"玫瑰棕"},
            { KnownColor.RoyalBlue,"皇家蓝"},
            { KnownColor.SaddleBrown,"鞍褐色"},
            { KnownColor.Salmon,"鲑红"},
            { KnownColor.SandyBrown,"沙棕色"},
            { KnownColor.SeaGreen,"海绿色"},
            { KnownColor.SeaShell,"海贝色"},
            { KnownColor.Sienna,"赭色"},
            { KnownColor.Silver,"银色"},
            { KnownColor.SkyBlue,"天蓝色"},
            { KnownColor.SlateBlue,"板岩蓝"},
            { KnownColor.SlateGray,"板岩灰"},
            { KnownColor.Snow,"雪白"},
            { KnownColor.SpringGreen,"春绿"},
            { KnownColor.SteelBlue,"钢蓝"},
            { KnownColor.Tan,"棕褐色"},
            { KnownColor.Teal,"水鸭色"},
            { KnownColor.Thistle,"蓟色"},
            { KnownColor.Tomato,"番茄色"},
            { KnownColor.Turquoise,"绿松石色"},
            { KnownColor.Violet,"紫罗兰色"},
            { KnownColor.Wheat,"麦色"},
            { KnownColor.White,"白色"},
            { KnownColor.WhiteSmoke,"白烟色"},
            { KnownColor.Yellow,"黄色"},
            { KnownColor.YellowGreen,"黄绿色"},
        };
        //使用语言
        string lang;
        /// <summary>
        /// Builds the controls, fixes the naming language for the form's lifetime and prepares the
        /// hook delegate before any pick can start.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            //使用语言
            lang = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;

            hookCallback = MouseHookCallback;
        }

        private void btnPick_Click(object sender, EventArgs e)
        {
            // A second press before the pick replaces the hook that is still installed.
            if (hookId != IntPtr.Zero) UnhookWindowsHookEx(hookId);
            // Rebinding keeps the delegate rooted in the field before it is handed to native code.
            hookCallback = MouseHookCallback;
            // If SetWindowsHookEx fails it returns zero, which leaves hookId in the same state as
            // when no hook is installed.
            hookId = SetHook(hookCallback);
        }

        /// <summary>
        /// Installs proc as a global low-level mouse hook and returns its handle. The hMod argument
        /// is the handle of this process's main module, looked up by its name. The using blocks
        /// dispose the Process and ProcessModule objects once that handle is obtained.
        /// </summary>
        private IntPtr SetHook(LowLevelMouseProc proc)
        {
            using (Process process = Process.GetCurrentProcess())
            using (ProcessModule module = process.MainModule)
            {
                return SetWindowsHookEx(WH_MOUSE_LL, proc,
                    GetModuleHandle(module.ModuleName), 0);
            }
        }

        private IntPtr MouseHookCallback(int nCode, IntPtr wParam, IntPtr lParam)
        {
            // A negative nCode means the event must be passed on untouched. Only a left-button
            // press triggers a pick, so the first left press anywhere after the button click is
            // the one sampled.
            if (nCode >= 0 && wParam == (IntPtr)WM_LBUTTONDOWN)
            {
                // 获取鼠标位置
                MSLLHOOKSTRUCT hookStruct = Marshal.PtrToStructure<MSLLHOOKSTRUCT>(lParam);
                int x = hookStruct.pt.x;
                int y = hookStruct.pt.y;

                // 获取像素颜色
                IntPtr hdc = GetDC(IntPtr.Zero);
                // The COLORREF keeps red in bits 0–7, green in bits 8–15 and blue in bits 16–23,
                // which the conversion below unpacks. For example, pixel 0x00336699 gives R 0x99 =
                // 153, G 0x66 = 102 and B 0x33 = 51.
                uint pixel = GetPixel(hdc, x, y);
                // The desktop DC is released right after the single read; hdc is not used again.
                ReleaseDC(IntPtr.Zero, hdc);

                // 解析颜色
                Color color = Color.FromArgb((int)pixel & 0xFF, (int)(pixel & 0xFF00) >> 8, (int)(pixel & 0xFF0000) >> 16);

                // 更新颜色信息
                UpdateColorInfo(color);

                // 卸载钩子
                UnhookWindowsHookEx(hookId);
                // Clearing hookId marks that no hook is installed, so a later press of the pick
                // button does not unhook a stale handle; each pick is one-shot.
                hookId = IntPtr.Zero;
            }

            // Every event reaches this line, picked or not. The event is always forwarded, so the
            // sampled click also acts on whatever lies under it.
            return CallNextHookEx(hookId, nCode, wParam, lParam);
        }

        /// <summary>
        /// Shows c in the swatch panel and the three read-only boxes. For example, (153, 102, 51)
        /// is shown as "153, 102, 51" and "#996633".
        /// </summary>
        private void UpdateColorInfo(Color c)
        {
            panelColor.BackColor = c;
            m_TextBoxRGB.Text = $"{c.R}, {c.G}, {c.B}";
            // X2 pads each byte channel to two uppercase hex digits, so 5 becomes 05 and the code
            // is always seven characters long.
            m_TextBoxHex.Text = $"#{c.R:X2}{c.G:X2}{c.B:X2}";

            string colorName = GetNearestColorName(c);
            m_TextBoxColorName.Text = colorName ?? "";
        }

        /// <summary>
        /// Names the KnownColor closest to c by squared RGB distance, ignoring alpha. An exact
        /// match that is not a system color wins at once. Otherwise the last exact match among
        /// system colors is used, and failing that, the nearest color overall, which can itself be
        /// a system color. System colors take their values from the current Windows settings, so
        /// these matches can change with the theme. The text "Unknown" serves as the not-found
        /// marker for the fallback checks.
        /// </summary>
        private string GetNearestColorName(Color c)
        {
            string nearestColorName = "Unknown";
            string systemNearestColorName = "Unknown";
            string nearestNamedColorName = "Unknown"; // 最接近的命名色
            // Starts at the maximum so that the first non-transparent color always becomes the
            // first candidate.
            double minDistance = double.MaxValue;

            // Enum order decides ties: because of the strict less-than below, the first color at a
            // given distance keeps the slot.
            foreach (KnownColor knownColorValue in Enum.GetValues(typeof(KnownColor)))
            {
                Color knownColor = Color.FromKnownColor(knownColorValue);
                // Transparent entries have A = 0; skipping them keeps a fully transparent color
                // from ever being reported as the name.
                if (knownColor.A == 0) // 跳过透明色
                {
                    continue;
                }

                // Squared Euclidean distance; the square root is left out because it does not
                // change which color is smallest. For example, c = (250, 0, 0) against Red (255,
                // 0, 0) gives 25.
                double distance = Math.Pow(knownColor.R - c.R, 2) + Math.Pow(knownColor.G - c.G, 2) + Math.Pow(knownColor.B - c.B, 2);

                // 找最接近的命名色
                if (distance < minDistance)
                {
                    minDistance = distance;
                    // The name is looked up on each improvement rather than once at the end,
                    // because the loop carries the text and not the enum value.
                    nearestNamedColorName = GetColorNameBylang(knownColorValue, lang);
                }

                // 精确匹配
                if (knownColor.R == c.R && knownColor.G == c.G && knownColor.B == c.B)
                {
                    // System colors are recorded but not final. The scan keeps going so that a
                    // non-system color with the same value can still win, and a later system match
                    // overwrites an earlier one.
                    if (knownColor.IsSystemColor)
                    {
                        // 先记录系统预置的色
                        systemNearestColorName = GetColorNameBylang(knownColorValue, lang);
                    }
                    else
                    {
                        // 直接显示普通命名色
                        nearestColorName = GetColorNameBylang(knownColorValue, lang);
                        // Stopping here fixes the result to this color, even if a later enum entry
                        // has the same value.
                        break;
                    }
                }
            }

            // Fallback order when no non-system exact match was found: a system exact match first,
            // then the nearest color.
            if (nearestColorName == "Unknown")
            {
                if (systemNearestColorName != "Unknown")
                { 
                    nearestColorName = systemNearestColorName;
                }
                else
                {
                    // For a pixel of (250, 0, 0) with no exact match, this is the name recorded at
                    // the smallest distance, such as Red at 25, unless an earlier entry is as
                    // close or closer.
                    nearestColorName = nearestNamedColorName;

                }
            }


            return nearestColorName;
        }

        /// <summary>
        /// Translates kc for the language code lang. "zh" selects the Chinese table and "ja" the
        /// Japanese table. Any other code, or a color missing from the chosen table, falls back to
        /// the enum member's name, such as "Red". System colors appear in neither table.
        /// </summary>
        private string GetColorNameBylang(KnownColor kc, string lang)
        {
            string name;

            Dictionary<KnownColor, string>? colorDic = null;
            switch (lang)
            {
                case "zh":
                    colorDic = KnownColorChinese;
                    break;
                case "ja":
                    colorDic = KnownColorJapanese;
                    break;
            }

            // ContainsKey guards the indexer, which would throw for a missing key.
            if (colorDic != null && colorDic.ContainsKey(kc))
            {
                name = colorDic[kc];
            }
            else
            {
                name = kc.ToString();
            }


            return name;
        }
    }
}
