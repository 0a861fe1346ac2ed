/*
 * Supplies a fixed list of places with their hour offsets and loads it into a Windows Forms combo
 * box. Each LocalTime carries an offset and two names. The static IsEnglish flag, shared by every
 * instance, picks which name Name and ToString return, and ToString is the text the combo box
 * shows for each item.
 */
namespace VeldeVan
{
    using System.Windows.Forms;

    class TimeZones
    {

        /// <summary>
        /// Array order is display order: a country is followed by its regional sub-entries, whose
        /// names start with ｜, and the last one with ↓, so such a group must stay together with the
        /// ↓ entry last. Offsets are decimal hours, so +5.75 means 5 h 45 min and +9.50 means 9 h
        /// 30 min. Each entry passes the same text as both names, so the shown name does not change
        /// with IsEnglish.
        /// </summary>
        static LocalTime[] LocalTimes = new LocalTime[]{
            new LocalTime(+9.00F, "東京", "東京"),
            new LocalTime(+5.50F, "インド", "インド"),
            new LocalTime(+7.00F, "インドネシア", "インドネシア"),
                new LocalTime(+7.00F, "｜　ジャカルタ", "｜　ジャカルタ"),
                new LocalTime(+8.00F, "↓　バリ島", "↓　バリ島"),
            new LocalTime(+9.00F, "韓国", "韓国"),
            new LocalTime(+7.00F, "カンボジア", "カンボジア"),
            new LocalTime(+8.00F, "シンガポール", "シンガポール"),
            new LocalTime(+5.75F, "ネパール", "ネパール"),
            new LocalTime(+5.00F, "パキスタン", "パキスタン"),
            new LocalTime(+7.00F, "ベトナム", "ベトナム"),
            new LocalTime(+7.00F, "タイ", "タイ"),
            new LocalTime(+8.00F, "中国", "中国"),
            new LocalTime(+8.00F, "マレーシア", "マレーシア"),
            new LocalTime(+5.00F, "モルジブ", "モルジブ"),


            new LocalTime(+10.00F, "オーストラリア", "オーストラリア"),
                new LocalTime(+10.00F, "｜　シドニー、メルボルン", "｜　シドニー、メルボルン"),
                new LocalTime(+10.00F, "｜　ケアンズ、ブリスベン、ゴールド・コースト", "｜　ケアンズ、ブリスベン、ゴールド・コースト"),
                new LocalTime(+9.50F, "｜　エアーズロック", "｜　エアーズロック"),
                new LocalTime(+9.50F, "｜　アデレード", "｜　アデレード"),
                new LocalTime(+8.00F, "↓　パース", "↓　パース"),
            new LocalTime(+11.00F, "ニューカレドニア", "ニューカレドニア"),
            new LocalTime(+12.00F, "ニュージーランド　（チャタム諸島を除く）", "ニュージーランド　（チャタム諸島を除く）"),
            new LocalTime(+10.00F, "パプアニューギニア", "パプアニューギニア"),
            new LocalTime(+9.00F, "パラオ", "パラオ"),
            new LocalTime(+12.00F, "フィジー", "フィジー"),
            new LocalTime(-10.00F, "タヒチ　（ フランス領ポリネシア ）", "タヒチ　（ フランス領ポリネシア ）"),

            new LocalTime(+0.00F, "イギリス", "イギリス"),
            new LocalTime(+1.00F, "イタリア", "イタリア"),
            new LocalTime(+1.00F, "オーストリア", "オーストリア"),
            new LocalTime(+1.00F, "オランダ", "オランダ"),
            new LocalTime(+2.00F, "ギリシャ", "ギリシャ"),
            new LocalTime(+1.00F, "スイス", "スイス"),
            new LocalTime(+1.00F, "スウェーデン", "スウェーデン"),
            new LocalTime(+1.00F, "スペイン", "スペイン"),
            new LocalTime(+1.00F, "スロヴァキア", "スロヴァキア"),
            new LocalTime(+1.00F, "チェコ", "チェコ"),
            new LocalTime(+1.00F, "デンマーク", "デンマーク"),
            new LocalTime(+1.00F, "ドイツ", "ドイツ"),
            new LocalTime(+1.00F, "ノルウェー", "ノルウェー"),
            new LocalTime(+1.00F, "ハンガリー", "ハンガリー"),
            new LocalTime(+2.00F, "フィンランド", "フィンランド"),
            new LocalTime(+1.00F, "フランス", "フランス"),
            new LocalTime(+1.00F, "ベルギー", "ベルギー"),
            new LocalTime(+1.00F, "ポーランド", "ポーランド"),
            new LocalTime(+0.00F, "ポルトガル", "ポルトガル"),
            new LocalTime(+1.00F, "マルタ", "マルタ"),
            new LocalTime(+1.00F, "モナコ", "モナコ"),
            new LocalTime(+1.00F, "リヒテンシュタイン", "リヒテンシュタイン"),
            new LocalTime(+1.00F, "ルクセンブルク", "ルクセンブルク"),
            new LocalTime(+3.00F, "ロシア", "ロシア"),
                new LocalTime(+3.00F, "｜　モスクワ、サンクトペテルブルグ", "｜　モスクワ、サンクトペテルブルグ"),
                new LocalTime(+10.00F, "↓　ハバロフスク、ウラジオストック", "↓　ハバロフスク、ウラジオストック"),

            new LocalTime(+4.00F, "アラブ首長国連邦　（ドバイ）", "アラブ首長国連邦　（ドバイ）"),
            new LocalTime(+2.00F, "イスラエル", "イスラエル"),
            new LocalTime(+3.50F, "イラン", "イラン"),
            new LocalTime(+2.00F, "エジプト", "エジプト"),
            new LocalTime(+3.00F, "サウジアラビア", "サウジアラビア"),
            new LocalTime(+2.00F, "シリア", "シリア"),
            new LocalTime(+1.00F, "チュニジア", "チュニジア"),
            new LocalTime(+2.00F, "トルコ", "トルコ"),
            new LocalTime(+2.00F, "南アフリカ", "南アフリカ"),
            new LocalTime(+0.00F, "モロッコ", "モロッコ"),

            new LocalTime(-5.00F, "アメリカ", "アメリカ"),
                new LocalTime(-10.00F, "｜　ハワイ", "｜　ハワイ"),
                new LocalTime(-8.00F, "｜　ロサンゼルス、サンフランシスコ、ラスベガス", "｜　ロサンゼルス、サンフランシスコ、ラスベガス"),
                new LocalTime(-7.00F, "｜　フェニックス、デンバー、ソルトレイクシティ", "｜　フェニックス、デンバー、ソルトレイクシティ"),
                new LocalTime(-6.00F, "｜　シカゴ、ヒューストン、ダラス、ニューオリンズ", "｜　シカゴ、ヒューストン、ダラス、ニューオリンズ"),
                new LocalTime(-5.00F, "↓　ニューヨーク、ボストン、アトランタ、マイアミ", "↓　ニューヨーク、ボストン、アトランタ、マイアミ"),
            new LocalTime(-3.00F, "アルゼンチン", "アルゼンチン"),
            new LocalTime(-5.00F, "エクアドル", "エクアドル"),
            new LocalTime(-8.00F, "カナダ", "カナダ"),
                new LocalTime(-8.00F, "｜　バンクーバー　（ブリティッシュ・コロンビア州）", "｜　バンクーバー　（ブリティッシュ・コロンビア州）"),
                new LocalTime(-7.00F, "｜　バンフ、カルガリー　（アルバータ州）", "｜　バンフ、カルガリー　（アルバータ州）"),
                new LocalTime(-6.00F, "｜　ウィニペグ　（マニトバ州）", "｜　ウィニペグ　（マニトバ州）"),
                new LocalTime(-5.00F, "｜　トロント、オタワ　（オンタリオ州）", "｜　トロント、オタワ　（オンタリオ州）"),
                new LocalTime(-5.00F, "↓　ケベック、モントリオール　（ケベック州）", "↓　ケベック、モントリオール　（ケベック州）"),
            new LocalTime(-5.00F, "キューバ", "キューバ"),
            new LocalTime(-6.00F, "グアテマラ", "グアテマラ"),
            new LocalTime(-5.00F, "ジャマイカ", "ジャマイカ"),
            new LocalTime(-5.00F, "ペルー", "ペルー"),
            new LocalTime(-3.00F, "ブラジル　（サン・パウロ、リオ・デ・ジャネイロ）", "ブラジル　（サン・パウロ、リオ・デ・ジャネイロ）"),
            new LocalTime(-6.00F, "メキシコ　（メキシコシティ、カンクン）", "メキシコ　（メキシコシティ、カンクン）"),
            };
        /// <summary>
        /// Appends every entry in array order without clearing the box first, so a second call on
        /// the same box lists each place twice. The items are LocalTime objects, so the caller can
        /// read TimeDiff back from the selected item.
        /// </summary>
        internal static void SetComboList(ComboBox cmb)
        {
            foreach (LocalTime lt in LocalTimes)
                cmb.Items.Add(lt);
        }
    }
    public class LocalTime
    {
        private string NameEn = "";
        private string NameJp = "";
        internal float TimeDiff;
        public LocalTime(float TimeDiff, string NameEn, string NameJp) { this.TimeDiff = TimeDiff; this.NameEn = NameEn; this.NameJp = NameJp; }
        /// <summary>
        /// Makes the same name choice as ToString but without the offset.
        /// </summary>
        internal string Name { get { return (IsEnglish? NameEn: NameJp); } }
        /// <summary>
        /// Static, so one setting governs the text of all LocalTime objects at once; it starts
        /// true, which selects NameEn.
        /// </summary>
        internal static bool IsEnglish = true;
        /// <summary>
        /// Formats the entry as its name followed by the signed offset in brackets; for Nepal, 5.75
        /// gives ネパール(+5.75).
        /// </summary>
        public override string ToString()
        {
            // Only positive offsets get an explicit plus; negative ones already carry a minus from
            // float formatting and zero gets no sign, so -10 gives (-10) and 0 gives (0).
            string Time = ((this.TimeDiff > 0) ? ("+") : (""));
            string tmp = IsEnglish ? NameEn : NameJp;
            // float.ToString uses the current culture, so under a culture with a comma decimal
            // separator +5.5 shows as (+5,5).
            string ds = tmp + "(" + Time + this.TimeDiff.ToString() + ")";
            return ds;
        }
    }
}
