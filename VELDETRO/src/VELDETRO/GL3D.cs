/*
 * Implements a small software 3D renderer with an OpenGL-style call sequence, drawing through GDI+
 * into a Bitmap. Callers build a tree under a root ObjectItem: each child object holds FaceItems
 * whose vertices and normals are collected between glBegin and glEnd, and glRotate, glTranslate
 * and their relatives set that object's rotation matrix and position. gluLookAt and gluLookRotate
 * build the shared LookMatrix, and gluPerspective, SetViewSize and SetCameraPoition set the
 * projection values. Draw turns the faces of leaf objects into Surface entries once
 * (CreateSurface), then CalcObjectsPoints transforms, projects, culls and lights every vertex, and
 * Surfaces.Draw paints the result. The m_Current cursor (current object, face, normal and colour)
 * is shared by all editing calls, so glBegin must come before glVertex or glNormal, and glEnd must
 * register the face before it is textured or drawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VELDETRO
{
    /// <summary>
    /// OpenGLライクな描画エンジン
    /// </summary>
    public class GL3D
    {
        // ---------------------------------
        //  定数
        // ---------------------------------

        #region 描画ライン種類

        /// <summary>
        /// 個別点
        /// </summary>
        public const int GL_POINTS = 0x0000;

        /// <summary>
        /// n/2 本の個別線
        /// </summary>
        public const int GL_LINES = 0x0001;

        /// <summary>
        /// n-1 本 +1本の連続線
        /// </summary>
        public const int GL_LINE_LOOP = 0x0002;

        /// <summary>
        /// n-1 本の連続線
        /// </summary>
        public const int GL_LINE_STRIP = 0x0003;

        /// <summary>
        /// 個別面
        /// </summary>
        public const int GL_TRIANGLES = 0x0004;

        /// <summary>
        /// 三角面
        /// </summary>
        public const int GL_TRIANGLE_STRIP = 0x0005;

        /// <summary>
        /// 飛魚面
        /// </summary>
        public const int GL_TRIANGLE_FAN = 0x0006;

        // -------------------

        /// <summary>
        /// 個別の矩形面 
        /// </summary>
        public const int GL_QUADS = 0x0007;

        /// <summary>
        /// 連続矩形面
        /// </summary>
        public const int GL_QUAD_STRIP = 0x0008;

        /// <summary>
        /// 多角面
        /// </summary>
        public const int GL_POLYGON = 0x0009;

        #endregion


        // ---------------------------------
        //  private
        // ---------------------------------
        #region private

        private MouseControl m_Mouse = null;    // マウス制御

        /// <summary>
        /// X and Y are recomputed on each Draw as bitmap size times the Camera rates; Z is set only
        /// by SetCameraPoition as far times the depth rate.
        /// </summary>
        private Point3D m_Center;       // ビューポートの中央座標
        /// <summary>
        /// Stored in degrees; its sine is cached in forvyRate, which sets the strength of the
        /// perspective in CalcObjectsPoints.
        /// </summary>
        private float m_forvy;          // 視野角。見ている範囲
        /// <summary>
        /// Set by gluPerspective and exposed through the aspect property.
        /// </summary>
        private float m_aspect;         // 3Dウィンドウ縦幅と横幅の比（windowsマシンでは実解像度と表示サイズの比率と考えて良い）
        private float m_near;
        /// <summary>
        /// Divisor of the perspective factor and multiplier of the depth window in
        /// CalcObjectsPoints, so gluPerspective must set it before the first Draw.
        /// </summary>
        private float m_far;            // カメラから遠くのフカさ

        /// <summary>
        /// Eye position from gluLookAt; in look mode gluLookRotate rotates this stored point rather
        /// than an accumulated one.
        /// </summary>
        private Point3D LookPos;    // カメラから見える角度
        /// <summary>
        /// Target point from gluLookAt, reused by gluLookRotate in look mode.
        /// </summary>
        private Point3D LookAt;     // 見るポイントを中心にする
        /// <summary>
        /// Up vector from gluLookAt, reused by gluLookRotate in look mode.
        /// </summary>
        private Point3D LookUp;     // 見るポイントからの上の方向 一般には(0.0f,1.0f,0.0f)

        /// <summary>
        /// ビューポートのサイズ
        /// </summary>
        public SizeF ViewSize;

        /// <summary>
        /// カメラ視線の回転行列
        /// </summary>
        public Matrix4x4 LookMatrix;

        /// <summary>
        /// ヘルプ表示用のフォント
        /// </summary>
        public Font Font;

        /// <summary>
        /// Editing cursor read and written by every gl* building call: current object, face,
        /// normal, colour, and the index used by tyNextObject.
        /// </summary>
        private Current m_Current = new Current();
        /// <summary>
        /// Last-in-first-out store for glPushMatrix and glPopMatrix.
        /// </summary>
        private List<Current> Stack = new List<Current>();

        /// <summary>
        /// Rates, not pixels: X and Y times the bitmap size give the screen centre (0.5 on a
        /// 640x480 bitmap gives 320,240), and Z times far gives the back depth limit in
        /// CalcObjectsPoints.
        /// </summary>
        private Rates m_Camera = new Rates( 0.5f, 0.5f, 0.5f ); // カメラから見たビューポートの位置(値はRate)

        /// <summary>
        /// Sine of the field of view; stays 1 until gluPerspective runs, and a value of 0 makes the
        /// projection factor always 1, so nothing shrinks or grows with depth.
        /// </summary>
        private float forvyRate = 1;

        /// <summary>
        /// カメラの角度x値。
        /// </summary>
        private float dLookX = 0;

        /// <summary>
        /// カメラの角度y値。
        /// </summary>
        private float dLookY = 0;

        /// <summary>
        /// カメラの角度z値。
        /// </summary>
        private float dLookZ = 0;

        /// <summary>
        /// ルートの剛体。
        /// </summary>
        private ObjectItem m_RootObject = null;

        #endregion

        // ---------------------------------
        //  public - Reset
        // ---------------------------------

        /// <summary>
        /// はみ出し描画
        /// </summary>
        public float OverWidthSize = 20;

        /// <summary>
        /// はみ出し描画
        /// </summary>
        public float OverHeightSize = 20;

        /// <summary>
        /// 奥行き描画
        /// </summary>
        public Point3D GroundPosition = new Point3D( 0, 0, 0 );

        /// <summary>
        /// 3Dを２Dに変換する時のスケール
        /// </summary>
        public Rates Scale = new Rates( 1, 1, 1 );

        /// <summary>
        /// ライト処理時、カメラと連動するか
        /// </summary>
        public bool IsLookMode = false;

        /// <summary>
        /// 線の幅
        /// </summary>
        public float DrawLineUnit = 1;

        /// <summary>
        /// ポリゴン描画単位
        /// </summary>
        public float DrawFaceUnit = 0.6f;

        /// <summary>
        /// 透過処理にするか (true: 透過処理にする, false: 透過を表現しない)
        /// </summary>
        public bool IsUseTransparent = false;

        /// <summary>
        /// サーフェスを作成したか
        /// </summary>
        private bool Setup = false;

        /// <summary>
        /// 強制的にサーフェスを作りなおす
        /// </summary>
        public bool Reset = false;

        /// <summary>
        /// 3D制御クラス
        /// </summary>
        public GL3D( params PictureBox[] picBox )
        {
            // The root must exist before glClear, which clears the root's Children and Surfaces;
            // the light properties of this class all route through the root's Light.
            m_RootObject = new ObjectItem( this );
            m_RootObject.Name = "Root";
            m_RootObject.Light = new Light( this );

            // glClear also adds a first child and makes it current, so glBegin and glVertex work
            // straight after construction without tyNewObject.
            glClear();

            // Mouse events from the given picture boxes are routed here; the four handlers
            // attached below have empty bodies.
            m_Mouse = new MouseControl( picBox );
            m_Mouse.MouseDown += new MouseControl.MouseEventArgsHandler( m_Mouse_MouseDown );
            m_Mouse.MouseMove += new MouseControl.MouseEventArgsHandler( m_Mouse_MouseMove );
            m_Mouse.MouseUp += new MouseControl.MouseEventArgsHandler( m_Mouse_MouseUp );
            m_Mouse.MouseWheel += new MouseControl.MouseEventArgsHandler( m_Mouse_MouseWheel );
        }

        // ---------------------------------
        // public - property
        // ---------------------------------
        #region プロパティ

        /// <summary>
        /// 剛体の情報を集約したデータファイル
        /// </summary>
        public ObjectItem RootObject
        {
            get { return m_RootObject; }
        }

        /// <summary>
        /// ビューポートの中央座標
        /// </summary>
        public Point3D Center
        {
            get { return m_Center; }
        }

        /// <summary>
        /// 視野角
        /// </summary>
        public float forvy
        {
            get { return m_forvy; }
        }

        /// <summary>
        /// 3Dウィンドウ縦幅と横幅の比
        /// </summary>
        public float aspect
        {
            get { return m_aspect; }
        }

        /// <summary>
        /// near()
        /// </summary>
        public float near
        {
            get { return m_near; }
        }

        /// <summary>
        /// カメラから遠くのフカさ
        /// </summary>
        public float far
        {
            get { return m_far; }
        }

        /// <summary>
        /// ライト情報
        /// </summary>
        public Light Light
        {
            // Every light setting on this class reads or writes the root object's Light, the
            // single instance created in the constructor.
            get { return RootObject.Light; }
        }

        /// <summary>
        /// 明るさ最大値。
        /// </summary>
        public float LightMax
        {
            get { return Light.LightMax; }
            set { Light.LightMax = value; }
        }

        /// <summary>
        /// 明るさ最小値。
        /// </summary>
        public float LightMin
        {
            get { return Light.LightMin; }
            set { Light.LightMin = value; }
        }

        /// <summary>
        /// ポリゴンの裏面の明るさ最大値。
        /// </summary>
        public float LightBack
        {
            get { return Light.m_LightBack; }
            set { Light.m_LightBack = value; }
        }

        /// <summary>
        /// カメラが見ている角度x値
        /// </summary>
        public float LookAtX
        {
            get { return dLookX; }
        }

        /// <summary>
        /// カメラが見ている角度y値
        /// </summary>
        public float LookAtY
        {
            get { return dLookY; }
        }

        /// <summary>
        /// カメラが見ている角度z値
        /// </summary>
        public float LookAtZ
        {
            get { return dLookZ; }
        }

        /// <summary>
        /// ライトを使用するか
        /// </summary>
        public bool IsLight
        {
            get { return Light.m_IsLight; }
            set { Light.m_IsLight = value; }
        }

        /// <summary>
        /// ライトの色
        /// </summary>
        public Color LightColor
        {
            get { return Light.m_LightColor; }
            set { Light.m_LightColor = value; }
        }

        /// <summary>
        /// 絶対に描画する面を指定する。
        /// </summary>
        public int DrawFlags
        {
            // Stored on the root's Surfaces, the same list that Draw fills and paints.
            get { return Surfaces.DrawFlags; }
            set { Surfaces.DrawFlags = value; }
        }


        /// <summary>
        /// 線の書式設定フラグ
        /// </summary>
        public bool IsWire
        {
            // Acts on whichever object is current, so its target changes after tyNewObject,
            // tyNextObject, glPopMatrix or glSetCurrentVertexInitAll.
            get { return CurrentObjectItem.m_IsWire; }
            set { CurrentObjectItem.m_IsWire = value; }
        }

        /// <summary>
        /// カメラからのスクリーンサイズ。
        /// </summary>
        public Rates Camera
        {
            get { return m_Camera; }
            set { m_Camera = value; }
        }

        /// <summary>
        /// 描画処理時の情報。
        /// </summary>
        public Surfaces Surfaces
        {
            get { return RootObject.Surfaces; }
        }

        /// <summary>
        /// 編集中の剛体
        /// </summary>
        public ObjectItem CurrentObjectItem
        {
            // The object that glRotate, glTranslate, glBindTexture and glEnd all act on.
            get { return m_Current.ObjectItem; }
            set { m_Current.ObjectItem = value; }
        }

        /// <summary>
        /// 編集中の面
        /// </summary>
        public FaceItem CurrentFaceItem
        {
            get { return m_Current.FaceItem; }
            set { m_Current.FaceItem = value; }
        }

        #endregion

        // ---------------------------------
        //  マウス・キーコントロール
        // ---------------------------------

        /// <summary>
        /// なにもしない
        /// </summary>
        private void m_Mouse_MouseUp( object sender, MouseEventArgs e )
        {
        }

        /// <summary>
        /// なにもしない
        /// </summary>
        private void m_Mouse_MouseMove( object sender, MouseEventArgs e )
        {
        }

        /// <summary>
        /// なにもしない
        /// </summary>
        private void m_Mouse_MouseDown( object sender, MouseEventArgs e )
        {
        }

        /// <summary>
        /// なにもしない
        /// </summary>
        private void m_Mouse_MouseWheel( object sender, MouseEventArgs e )
        {
        }

        /// <summary>
        /// マウス制御
        /// </summary>
        public MouseControl Mouse
        {
            get { return m_Mouse; }
        }

        /// <summary>
        /// Ctrlキーを押しているか
        /// </summary>
        public bool KeyCtrl
        {
            get
            {
                // ModifierKeys reads the keyboard state at the moment of the call, not at the time
                // of any mouse event; the mask test ignores other modifiers held at the same time.
                return ( Control.ModifierKeys & Keys.Control ) == Keys.Control;
            }
        }

        /// <summary>
        /// Altキーを押しているか
        /// </summary>
        public bool KeyAlt
        {
            get
            {
                return ( Control.ModifierKeys & Keys.Alt ) == Keys.Alt;
            }
        }

        /// <summary>
        /// Shiftキーを押しているか
        /// </summary>
        public bool KeyShift
        {
            get
            {
                return ( Control.ModifierKeys & Keys.Shift ) == Keys.Shift;
            }
        }


        // ---------------------------------
        // public - glUtility
        // ---------------------------------


        /// <summary>
        /// OpenGLで初期化で呼出す関数郡
        /// </summary>
        public void glutInit()
        {
        }

        /// <summary>
        /// スクリーンをクリアする
        /// </summary>
        public void glClear()
        {
            // Empties the object tree and the built surfaces, then creates a fresh current object:
            // number 0, black colour, zero position, the root's scale, an empty face and zero
            // rotation, added as the root's only child.
            RootObject.Children.Clear();
            Surfaces.Clear();

            m_Current.ObjectItem = new ObjectItem( this );
            CurrentObjectItem.m_Num = 0;          // 0=最背面
            m_Current.Color = Color.Black;           // 頂点カラー
            CurrentObjectItem.Name = "";          // オブジェクトの名前
            CurrentObjectItem.Position = new Point3D( 0, 0, 0 );           // オブジェクトの位置
            // Copies the current colour, which was set to black just above.
            CurrentObjectItem.BackColor = m_Current.Color;           // 背景色
            CurrentObjectItem.PositionIni = new Point3D( 0, 0, 0 );           // オブジェクトの位置・初期値
            // New objects start with the root's ScaleRate, which CalcObjectsPoints multiplies with
            // the engine-wide Scale.
            CurrentObjectItem.ScaleRate = RootObject.ScaleRate;
            m_Current.FaceItem = new FaceItem();        // 面情報
            // glRotate needs CurrentObjectItem to be set, so it must come after the object is
            // created above; it resets Angle and RotateMatrix.
            glRotate( 0, 0, 0 );                        // オブジェクトの回転基準
            RootObject.Children.Add( CurrentObjectItem );

            // Forces the next Draw to rebuild the surface list from the new tree.
            Setup = false;
        }

        /// <summary>
        /// どの剛体とも面・線の情報を結びつかない
        /// </summary>
        public void ClearCurrent()
        {
            // Replaces the cursor only; the root's children and the push stack are untouched, so
            // existing objects are still drawn.
            m_Current = new Current();
        }

        /// <summary>
        /// 新しい剛体を確保する
        /// </summary>
        public ObjectItem tyNewObject()
        {
            // The new object becomes current and is appended to the root; its number is the child
            // count before the add, so the first call after glClear gives 1.
            m_Current.ObjectItem = new ObjectItem( this );
            CurrentObjectItem.Position = new Point3D( 0, 0, 0 );           // オブジェクトの位置
            CurrentObjectItem.PositionIni = new Point3D( 0, 0, 0 );           // オブジェクトの位置・初期位置
            CurrentObjectItem.m_Num = RootObject.Children.Count;           // 0=最背面
            CurrentObjectItem.ScaleRate = RootObject.ScaleRate;
            glRotate( 0, 0, 0 );                        // オブジェクトの回転基準
            RootObject.Children.Add( CurrentObjectItem );
            // Clears the current normal so the next vertices do not link to a normal of the
            // previous object; the current colour is kept.
            m_Current.NormalItem = null;
            return m_Current.ObjectItem;
        }

        /// <summary>
        /// 次に追加した剛体を情報を参照する。
        /// </summary>
        /// <returns>次のデータが無い場合、falseを返す</returns>
        public bool tyNextObject()
        {
            // Each true result advances ObjectItemIndex by one; past the end the index goes back
            // to 0 and false is returned, so a while loop visits every child once and the next
            // loop starts from the first child again.
            if ( m_Current.ObjectItemIndex < RootObject.Children.Count )
            {
                m_Current.ObjectItem = RootObject.Children[ m_Current.ObjectItemIndex++ ];
                return true;
            }
            m_Current.ObjectItemIndex = 0;
            return false;
        }


        /// <summary>
        /// 新しいポリゴン情報を確保する。glVertexなどであたえられた頂点情報は取っておく。
        /// </summary>
        /// <param name="Style">コンピュータが解釈可能な 2D、3D、4D データ</param>
        /// <returns>編集中のポリゴン情報</returns>
        public FaceItem glBegin( int Style )
        {
            // Optimization flag off; CreateSurface can still merge vertices when the vertex and
            // normal counts match.
            return glBegin( Style, false );
        }


        /// <summary>
        /// 新しいポリゴン情報を確保する。glVertexなどであたえられた頂点情報は取っておく。
        /// </summary>
        /// <param name="Style">コンピュータが解釈可能な 2D、3D、4D データ</param>
        /// <param name="IsOptimze">三角形、四角形ポリゴン面の最適化 (TRUE: 最適化する, FALSE: 最適化しない)</param>
        /// <returns>編集中のポリゴン情報</returns>
        public FaceItem glBegin( int Style, bool IsOptimze )
        {
            // The new face is owned by the current object but not added to its Faces until glEnd,
            // so a face never closed by glEnd is never drawn or textured.
            m_Current.FaceItem = new FaceItem();
            m_Current.FaceItem.LineStyle = Style;
            m_Current.FaceItem.Parent = CurrentObjectItem;

            // Temporary number; glEnd overwrites it with the face's index in the object.
            ++m_Current.FaceItem.Num;
            m_Current.FaceItem.IsOptimze = IsOptimze;
            return m_Current.FaceItem;
        }

        /// <summary>
        /// 編集中のポリゴン情報登録する。
        /// </summary>
        /// <returns>最終結果</returns>
        public FaceItem glEnd()
        {
            // Num becomes the face's index, so the object's first face gets 0, which is what the
            // GL_TRIANGLE_FAN case in CreateSurface tests.
            m_Current.FaceItem.Num = CurrentObjectItem.Faces.Count;
            CurrentObjectItem.Faces.Add( m_Current.FaceItem );
            // The face stays current after registration, so later glVertex calls still append to
            // this registered face until the next glBegin.
            return m_Current.FaceItem;
        }

        /// <summary>
        /// 行列の保存
        /// </summary>
        public void glPushMatrix()
        {
            // Saves the whole editing cursor (object, face, normal, colour) for a later
            // glPopMatrix.
            Stack.Add( m_Current );
        }

        /// <summary>
        /// 行列の読出し
        /// </summary>
        public void glPopMatrix()
        {
            // Popping with nothing pushed throws; otherwise the most recently pushed cursor
            // becomes current and leaves the stack.
            if ( Stack.Count == 0 ) throw new Exception( "Not stack" );
            m_Current = Stack[ Stack.Count - 1 ];
            Stack.RemoveAt( Stack.Count - 1 );
        }


        /// <summary>
        /// 法線ベクトルを指定する
        /// </summary>
        /// <param name="p3">法線ベクトル</param>
        public void glNormal( Point3D p3 )
        {
            glNormal( p3.X, p3.Y, p3.Z );
        }
        /// <summary>
        /// 法線ベクトルを指定する
        /// </summary>
        /// <param name="x">法線ベクトル</param>
        /// <param name="y">法線ベクトル</param>
        /// <param name="z">法線ベクトル</param>
        public void glNormal( double x, double y, double z )
        {
            // Components are narrowed to float before storage.
            glNormal( ( float )x, ( float )y, ( float )z );
        }
        /// <summary>
        /// 法線ベクトルを指定する
        /// </summary>
        /// <param name="xyz">法線ベクトル</param>
        public void glNormal( float[] xyz )
        {
            // The array needs at least three elements; any beyond the third are ignored.
            glNormal( xyz[ 0 ], xyz[ 1 ], xyz[ 2 ] );
        }
        /// <summary>
        /// 法線ベクトルを指定する
        /// </summary>
        /// <param name="xyz">法線ベクトル</param>
        public void glNormal( double[] xyz )
        {
            glNormal( ( float )xyz[ 0 ], ( float )xyz[ 1 ], ( float )xyz[ 2 ] );
        }
        /// <summary>
        /// 法線ベクトルを指定する
        /// </summary>
        /// <param name="x">法線ベクトル</param>
        /// <param name="y">法線ベクトル</param>
        /// <param name="z">法線ベクトル</param>
        public void glNormal( float x, float y, float z )
        {
            // glClear leaves an unregistered FaceItem in the cursor, so this check passes before
            // the first glBegin and such normals go into that face, which never reaches Faces.
            if ( m_Current.FaceItem == null ) throw new Exception( "must do glBegin function" );

            NormalItem Nor = new NormalItem();
            // ini keeps the normal as given; p3d is recomputed from ini on every pass of
            // CalcObjectsPoints.
            Nor.ini = new Point3D( x, y, z );
            Nor.p3d = Nor.ini;
            m_Current.FaceItem.Norms.Add( Nor );
            // Becomes the current normal; every later glVertex links to it until the next glNormal
            // or tyNewObject.
            m_Current.NormalItem = Nor;
        }


        /// <summary>
        /// 頂点座標を追加する
        /// </summary>
        /// <param name="p3">頂点座標</param>
        public void glVertex( Point3D p3 )
        {
            glVertex( p3.X, p3.Y, p3.Z );
        }


        /// <summary>
        /// 頂点座標を追加する
        /// </summary>
        /// <param name="x">頂点座標</param>
        /// <param name="y">頂点座標</param>
        /// <param name="z">頂点座標</param>
        public void glVertex( double x, double y, double z )
        {
            glVertex( ( float )x, ( float )y, ( float )z );
        }


        /// <summary>
        /// 頂点座標を追加する
        /// </summary>
        /// <param name="xyz">頂点座標</param>
        public void glVertex( float[] xyz )
        {
            glVertex( xyz[ 0 ], xyz[ 1 ], xyz[ 2 ] );
        }


        /// <summary>
        /// 頂点座標を追加する
        /// </summary>
        /// <param name="xyz">頂点座標</param>
        public void glVertex( double[] xyz )
        {
            glVertex( ( float )xyz[ 0 ], ( float )xyz[ 1 ], ( float )xyz[ 2 ] );
        }


        /// <summary>
        /// 頂点座標を追加する
        /// </summary>
        /// <param name="x">頂点座標</param>
        /// <param name="y">頂点座標</param>
        /// <param name="z">頂点座標</param>
        public void glVertex( float x, float y, float z )
        {
            // Same precondition as glNormal: vertices go into the face started by glBegin.
            if ( m_Current.FaceItem == null ) throw new Exception( "must do glBegin function" );

            VertexItem Ver = new VertexItem();
            // ini holds the model-space position that all later transforms start from; p3d gets
            // its own Point3D and is overwritten each pass.
            Ver.ini = new Point3D( x, y, z );
            Ver.p3d = new Point3D( Ver.ini.X, Ver.ini.Y, Ver.ini.Z );
            // The colour is captured now, so a later glColor does not change vertices already
            // added.
            Ver.Color = m_Current.Color;
            // Without a current normal, Num is the vertex's index in the face (0, 1, 2 ...).
            Ver.Num = m_Current.FaceItem.Verts.Count;
            Ver.NormalItem = m_Current.NormalItem;
            // With a current normal, Num is instead that normal's index: glNormal followed by
            // three glVertex calls gives all three vertices Num 0.
            if ( m_Current.NormalItem != null )
            {
                Ver.Num = m_Current.FaceItem.Norms.Count - 1;
            }
            m_Current.FaceItem.Verts.Add( Ver );
        }

        /// <summary>
        /// カレントカラーを設定する。
        /// </summary>
        public void glColor( Color Color )
        {
            // Alpha is forced to 1; the channels are turned into 0..1 fractions and scaled back in
            // the four-argument overload.
            glColor( 1, Color.R / 255.0, Color.G / 255.0, Color.B / 255.0 );
        }

        /// <summary>
        /// カレントカラーを設定する。
        /// </summary>
        public void glColor( float r, float g, float b )
        {
            // Alpha is always opaque for this overload.
            glColor( 1, ( double )r, ( double )g, ( double )b );
        }

        /// <summary>
        /// カレントカラーを設定する。
        /// </summary>
        public void glColor( double[] rgba )
        {
            // Only the first three elements are read; a fourth element is ignored and alpha is set
            // to 1.
            glColor( 1, rgba[ 0 ], rgba[ 1 ], rgba[ 2 ] );
        }

        /// <summary>
        /// カレントカラーを設定する。
        /// </summary>
        public void glColor( double a, double r, double g, double b )
        {
            // Each 0..1 value is scaled to 0..255 and truncated, so 0.5 gives 127; a value that
            // scales outside 0..255 makes Color.FromArgb throw ArgumentException.
            m_Current.Color = Color.FromArgb( ( int )( 255.0 * a )
                                    , ( int )( 255.0 * r )
                                    , ( int )( 255.0 * g )
                                    , ( int )( 255.0 * b ) );
        }


        // ---------------------------------
        // public - glUtility
        // ---------------------------------

        /// <summary>
        /// 剛体の回転角0を3次元(x,y,z)で実行する。
        /// </summary>
        public void glSetCurrentVertexInit()
        {
            // Bakes the current rotation into the model: every vertex and normal ini is rotated by
            // RotateMatrix, then angle and matrix are reset, so later rotations start from this
            // pose.
            if ( CurrentObjectItem != null )
            {
                foreach ( FaceItem Faces in CurrentObjectItem.Faces )
                {
                    foreach ( VertexItem Verts in Faces.Verts )
                    {
                        Verts.ini = Object3D.Rotate3D( CurrentObjectItem.RotateMatrix, Verts.ini );
                    }
                    foreach ( NormalItem Norms in Faces.Norms )
                    {
                        Norms.ini = Object3D.Rotate3D( CurrentObjectItem.RotateMatrix, Norms.ini );
                    }
                }
                // The reset must follow the loop, which still needs the old matrix.
                CurrentObjectItem.Angle = new Angles( 0, 0, 0 );
                CurrentObjectItem.RotateMatrix = Object3D.CreateRotationBase( 0, 0, 0 );
            }
        }

        /// <summary>
        /// 剛体の回転角0を3次元(x,y,z)で実行する。
        /// </summary>
        public void glSetCurrentVertexInitAll()
        {
            // Each child becomes current in turn, so afterwards the last child stays current.
            foreach ( ObjectItem Obj in RootObject.Children )
            {
                CurrentObjectItem = Obj;
                glSetCurrentVertexInit();
            }
        }

        /// <summary>
        /// 剛体を3次元(x,y,z)で回転させる。
        /// </summary>
        public void glRotate( float theta, float x, float y, float z )
        {
            // Scales the per-axis angles by theta: theta 90 with axis (1,0,0) gives (90,0,0), and
            // with axis (0.5,0.5,0) gives (45,45,0).
            glRotate( theta * x, theta * y, theta * z );
        }

        /// <summary>
        /// 剛体を3次元(x,y,z)で回転させる。
        /// </summary>
        public void glRotate( float x, float y, float z )
        {
            // Sets an absolute rotation that replaces the previous one.
            if ( CurrentObjectItem == null ) throw new Exception( "must do glBegin function" );

            // Stored angles are reduced with C# %, which keeps the sign: 370 becomes 10 and -450
            // becomes -90.
            CurrentObjectItem.Angle = new Angles( x % 360, y % 360, z % 360 );
            // The matrix is built from the unreduced arguments with X negated.
            CurrentObjectItem.RotateMatrix = Object3D.CreateRotationBase( -x, y, z );
        }

        /// <summary>
        /// 剛体をx軸で回転させる
        /// </summary>
        public void glRotateX( float x )
        {
            if ( CurrentObjectItem == null ) throw new Exception( "must do glBegin function" );

            // Adds to the stored angle: 350 plus 20 gives 10.
            CurrentObjectItem.Angle.X = ( CurrentObjectItem.Angle.X + x ) % 360;
            // Rebuilds the matrix from all three stored angles with X negated, as glRotate does.
            CurrentObjectItem.RotateMatrix = Object3D.CreateRotationBase(
                    -CurrentObjectItem.Angle.X,
                    CurrentObjectItem.Angle.Y,
                    CurrentObjectItem.Angle.Z
                );
        }

        /// <summary>
        /// 剛体をy軸で回転させる
        /// </summary>
        public void glRotateY( float y )
        {
            if ( CurrentObjectItem == null ) throw new Exception( "must do glBegin function" );

            CurrentObjectItem.Angle.Y = ( CurrentObjectItem.Angle.Y + y ) % 360;
            // Rebuilt from the stored Angle as it is, with no negation of X.
            CurrentObjectItem.RotateMatrix = Object3D.CreateRotationBase( CurrentObjectItem.Angle );
        }

        /// <summary>
        /// 剛体をz軸で回転させる
        /// </summary>
        public void glRotateZ( float z )
        {
            if ( CurrentObjectItem == null ) throw new Exception( "must do glBegin function" );

            CurrentObjectItem.Angle.Z = ( CurrentObjectItem.Angle.Z + z ) % 360;
            // Rebuilt from the stored Angle as it is, with no negation of X.
            CurrentObjectItem.RotateMatrix = Object3D.CreateRotationBase( CurrentObjectItem.Angle );
        }


        /// <summary>
        /// 剛体のオブジェクトの位置の初期設定を3次元(x,y,z)で実行する。
        /// </summary>
        public void glTranslateInit( Point3D Pos )
        {
            glTranslateInit( Pos.X, Pos.Y, Pos.Z );
        }

        /// <summary>
        /// 剛体のオブジェクトの位置の初期設定を3次元(x,y,z)で実行する。
        /// </summary>
        public void glTranslateInit( float x, float y, float z )
        {
            if ( CurrentObjectItem == null ) throw new Exception( "must do glBegin function" );

            // PositionIni is the base that glTranslate and glRotatePosition work from.
            CurrentObjectItem.PositionIni.X = x;
            CurrentObjectItem.PositionIni.Y = y;
            CurrentObjectItem.PositionIni.Z = z;
            CurrentObjectItem.Position = CurrentObjectItem.PositionIni;
        }

        /// <summary>
        /// 剛体のオブジェクトの位置を移動させる
        /// </summary>
        public void glTranslate( Point3D Pos )
        {
            glTranslate( Pos.X, Pos.Y, Pos.Z );
        }

        /// <summary>
        /// 剛体のオブジェクトの位置を移動させる
        /// </summary>
        public void glTranslate( float x, float y, float z )
        {
            if ( CurrentObjectItem == null ) throw new Exception( "must do glBegin function" );

            // Always offsets from PositionIni rather than from the current Position, so two calls
            // with the same arguments give the same place instead of moving twice.
            CurrentObjectItem.Position = Object3D.Translate( CurrentObjectItem.PositionIni, x, y, z );
        }


        /// <summary>
        /// 剛体のオブジェクトの位置を3次元(x,y,z)で回転させる
        /// </summary>
        public void glRotatePosition( Angles a )
        {
            // Rotates PositionIni, not the current Position.
            glRotatePosition( CurrentObjectItem.PositionIni, a.X, a.Y, a.Z );
        }

        /// <summary>
        /// 剛体のオブジェクトの位置を3次元(x,y,z)で回転させる
        /// </summary>
        public void glRotatePosition( float dx, float dy, float dz )
        {
            glRotatePosition( CurrentObjectItem.PositionIni, dx, dy, dz );
        }

        /// <summary>
        /// 剛体のオブジェクトの位置を3次元(x,y,z)で回転させる
        /// </summary>
        public void glRotatePosition( Point3D p3d, float dx, float dy, float dz )
        {
            if ( CurrentObjectItem == null ) throw new Exception( "must do glBegin function" );

            // Angles are stored without reduction; glRotatePositionX, Y and Z add to them and call
            // back here.
            CurrentObjectItem.PositionAngle = new Angles( dx, dy, dz );
            CurrentObjectItem.PositionMatrix = Object3D.CreateRotationBase( dx, dy, dz );
            // PositionIni is rotated first by the object's own position matrix.
            Point3D NewP3d = Object3D.Rotate3D( CurrentObjectItem.PositionMatrix, p3d );
            // The result is then rotated by the current LookMatrix, so a later camera change does
            // not move the object until this is called again.
            CurrentObjectItem.Position = Object3D.Rotate3D( LookMatrix, NewP3d );
        }

        /// <summary>
        /// 剛体のオブジェクトの位置をx軸で回転させる
        /// </summary>
        public void glRotatePositionX( float dx )
        {
            if ( CurrentObjectItem == null ) throw new Exception( "must do glBegin function" );

            // Relative: adds dx to the stored X angle and recomputes the absolute position
            // rotation.
            glRotatePosition(   CurrentObjectItem.PositionAngle.X + dx,
                                CurrentObjectItem.PositionAngle.Y,
                                CurrentObjectItem.PositionAngle.Z );
        }
        /// <summary>
        /// 剛体のオブジェクトの位置をy軸で回転させる
        /// </summary>
        public void glRotatePositionY( float dy )
        {
            if ( CurrentObjectItem == null ) throw new Exception( "must do glBegin function" );
            
            glRotatePosition(   CurrentObjectItem.PositionAngle.X,
                                CurrentObjectItem.PositionAngle.Y + dy,
                                CurrentObjectItem.PositionAngle.Z );
        }
        /// <summary>
        /// 剛体のオブジェクトの位置をz軸で回転させる
        /// </summary>
        public void glRotatePositionZ( float dz )
        {
            if ( CurrentObjectItem == null ) throw new Exception( "must do glBegin function" );

            glRotatePosition( CurrentObjectItem.PositionAngle.X,
                              CurrentObjectItem.PositionAngle.Y,
                              CurrentObjectItem.PositionAngle.Z + dz );
        }

        /// <summary>
        /// 画面上の地面の位置を変更する。
        /// </summary>
        public Point3D SetGroundPosition( float x, float y, float z )
        {
            // CalcObjectsPoints rotates this offset by LookMatrix and adds it to every vertex of
            // every object.
            GroundPosition = new Point3D( x, y, z );
            return GroundPosition;
        }

        /// <summary>
        /// カレントの剛体を拡大(等倍)で実行する。
        /// </summary>
        public void glScale( float xyz )
        {
            glScale( xyz, xyz, xyz );
        }

        /// <summary>
        /// カレントの剛体を拡大で実行する。
        /// </summary>
        public void glScale( float x, float y, float z )
        {
            // Sets the engine-wide Scale that multiplies every object's ScaleRate, so it affects
            // all objects, and it replaces the previous values rather than multiplying them.
            Scale.X = x;
            Scale.Y = y;
            Scale.Z = z;
        }

        /// <summary>
        /// カメラを3次元で回転させる。
        /// </summary>
        /// <param name="eyex">カメラから見える角度</param>
        /// <param name="eyey">カメラから見える角度</param>
        /// <param name="eyez">カメラから見える角度</param>
        /// <param name="atx">見るポイントを中心にする</param>
        /// <param name="aty">見るポイントを中心にする</param>
        /// <param name="atz">見るポイントを中心にする</param>
        /// <param name="upx">見るポイントからの上の方向 一般には(0.0f,1.0f,0.0f)</param>
        /// <param name="upy">見るポイントからの上の方向 一般には(0.0f,1.0f,0.0f)</param>
        /// <param name="upz">見るポイントからの上の方向 一般には(0.0f,1.0f,0.0f)</param>
        public void gluLookAt(
            float eyex, float eyey, float eyez,
            float atx, float aty, float atz,
            float upx, float upy, float upz )
        {
            // Eye, target and up are kept so gluLookRotate can rebuild the look-at matrix in look
            // mode.
            LookPos = new Point3D( eyex, eyey, eyez );
            LookAt = new Point3D( atx, aty, atz );
            LookUp = new Point3D( upx, upy, upz );
            LookMatrix = Matrix4x4.LookAt( LookPos, LookAt, LookUp );

            // Outside look mode the look-at result is discarded and the matrix comes only from the
            // stored rotation angles.
            if ( !IsLookMode ) LookMatrix = Object3D.CreateRotationBase( dLookX, dLookY, dLookZ );
        }

        /// <summary>
        /// カメラ視線を回転する。
        /// </summary>
        /// <param name="dx"></param>
        /// <param name="dy"></param>
        /// <param name="dz"></param>
        public void gluLookRotate( float dx, float dy, float dz )
        {
            // Angles are absolute, reduced mod 360, not added to the previous ones; both branches
            // for Z do the same.
            dLookX = dx % 360;
            dLookY = dy % 360;
            if ( IsLookMode ) dLookZ = dz % 360;
            else dLookZ = dz % 360;

            Matrix4x4 Matrix = Object3D.CreateRotationBase( dLookX, dLookY, dLookZ );

            if ( IsLookMode )
            {
                // In look mode the stored eye is rotated about the origin and re-aimed at the
                // stored target, so gluLookAt must have been called first.
                Point3D Pos = Object3D.Rotate3D( Matrix, LookPos );
                LookMatrix = Matrix4x4.LookAt( Pos, LookAt, LookUp );
            }
            else
            {
                // Outside look mode the camera is the plain rotation matrix.
                LookMatrix = Matrix.Clone();
            }

            // A fixed light keeps its base position; otherwise it is rotated with the view so it
            // turns with the camera.
            if ( Light.IsFixedPosition ) Light.m_LightPos = Light.LightPosition;
            else Light.m_LightPos = Object3D.Rotate3D( LookMatrix, Light.LightPosition );
        }

        /// <summary>
        /// ライトの座標を設定する。IsFixedPositionがTrueのとき機能する。
        /// </summary>
        public void glLightPosition( Point3D ini )
        {
            glLightPosition( ini.X, ini.Y, ini.Z );
        }

        /// <summary>
        /// ライトの座標を設定する。IsFixedPositionがTrueのとき機能する。
        /// </summary>
        public void glLightPosition( float x, float y, float z )
        {
            // Sets both the base position and the effective one; for a non-fixed light the next
            // gluLookRotate or glLightRotate overwrites the effective one.
            Light.LightPosition = new Point3D( x, y, z );
            Light.m_LightPos = Light.LightPosition;
        }

        /// <summary>
        /// ライトを回転させる。IsFixedPositionがfalseのとき機能する。
        /// </summary>
        public void glLightRotate( float dx, float dy, float dz )
        {
            // A fixed light snaps back to its base position and the angles are ignored.
            if ( Light.m_IsFixedPosition ) Light.m_LightPos = RootObject.Light.LightPosition;
            else
            {
                // The angles are absolute: the base position is rotated by them and then by the
                // view, so repeated calls do not accumulate.
                Matrix4x4 Matrix = Object3D.CreateRotationBase( dx, dy, dz );
                Point3D p3d = Object3D.Rotate3D( Matrix, Light.LightPosition );
                Light.m_LightPos = Object3D.Rotate3D( LookMatrix, p3d );
            }
        }

        /// <summary>
        /// ポリゴン情報にテクスチャを適用する。
        /// </summary>
        /// <param name="ItemNumber">登録番号</param>
        /// <param name="TextureBitmap">テクスチャ</param>
        /// <param name="IsLeftToRight">左→右</param>
        /// <param name="IsTopToBottom">上→下</param>
        /// <param name="slices">分割数</param>
        /// <param name="stacks">分割数</param>
        /// <param name="OffsetX">画像位置</param>
        /// <param name="OffsetY">画像位置</param>
        public void glBindTexture( int ItemNumber, Bitmap TextureBitmap,
                                    bool IsLeftToRight, bool IsTopToBottom, int slices, int stacks, int OffsetX, int OffsetY )
        {
            // Bitmap overload with an offset into the image; the texture goes to the face with the
            // given index.
            glBindTexture( ItemNumber, new Texture( TextureBitmap, IsLeftToRight, IsTopToBottom, slices, stacks, OffsetX, OffsetY ) );
        }


        /// <summary>
        /// ポリゴン情報にテクスチャを適用する。
        /// </summary>
        /// <param name="ItemNumber">登録番号</param>
        /// <param name="TextureBitmap">テクスチャ</param>
        /// <param name="IsLeftToRight">左→右</param>
        /// <param name="IsTopToBottom">上→下</param>
        /// <param name="slices">分割数</param>
        /// <param name="stacks">分割数</param>
        public void glBindTexture( int ItemNumber, Bitmap TextureBitmap,
                                    bool IsLeftToRight, bool IsTopToBottom, int slices, int stacks )
        {
            // Same as above with the image offset at 0,0.
            glBindTexture( ItemNumber, new Texture( TextureBitmap, IsLeftToRight, IsTopToBottom, slices, stacks, 0, 0 ) );
        }

        /// <summary>
        /// 全ポリゴン情報にテクスチャを適用する。
        /// </summary>
        /// <param name="TextureBitmap">テクスチャ</param>
        /// <param name="IsLeftToRight">左→右</param>
        /// <param name="IsTopToBottom">上→下</param>
        /// <param name="slices">分割数</param>
        /// <param name="stacks">分割数</param>
        /// <param name="OffsetX">画像位置</param>
        /// <param name="OffsetY">画像位置</param>
        public void glBindTexture( Bitmap TextureBitmap,
                                    bool IsLeftToRight, bool IsTopToBottom, int slices, int stacks, int OffsetX, int OffsetY )
        {
            // Index -1 means every face of the current object.
            glBindTexture( -1, new Texture( TextureBitmap, IsLeftToRight, IsTopToBottom, slices, stacks, OffsetX, OffsetY ) );
        }

        /// <summary>
        /// 全ポリゴン情報にテクスチャを適用する。
        /// </summary>
        /// <param name="TextureBitmap">テクスチャ</param>
        /// <param name="IsLeftToRight">左→右</param>
        /// <param name="IsTopToBottom">上→下</param>
        /// <param name="slices">分割数</param>
        /// <param name="stacks">分割数</param>
        public void glBindTexture( Bitmap TextureBitmap,
                                    bool IsLeftToRight, bool IsTopToBottom, int slices, int stacks )
        {
            glBindTexture( -1, new Texture( TextureBitmap, IsLeftToRight, IsTopToBottom, slices, stacks, 0, 0 ) );
        }

        // ---------------------------
        /// <summary>
        /// 全ポリゴン情報にテクスチャを適用する。
        /// </summary>
        /// <param name="TexturePath">テクスチャ</param>
        /// <param name="IsLeftToRight">左→右</param>
        /// <param name="IsTopToBottom">上→下</param>
        /// <param name="slices">分割数</param>
        /// <param name="stacks">分割数</param>
        /// <param name="OffsetX">画像位置</param>
        /// <param name="OffsetY">画像位置</param>
        public void glBindTexture( string TexturePath,
                                    bool IsLeftToRight, bool IsTopToBottom, int slices, int stacks, int OffsetX, int OffsetY )
        {
            // Path overload; the image is loaded by the Texture constructor.
            glBindTexture( -1
                , new Texture( TexturePath, IsLeftToRight, IsTopToBottom, slices, stacks, OffsetX, OffsetY ) );
        }

        /// <summary>
        /// 全ポリゴン情報にテクスチャを適用する。
        /// </summary>
        /// <param name="TexturePath">テクスチャ</param>
        /// <param name="IsLeftToRight">左→右</param>
        /// <param name="IsTopToBottom">上→下</param>
        /// <param name="slices">分割数</param>
        /// <param name="stacks">分割数</param>
        public void glBindTexture( string TexturePath,
                                    bool IsLeftToRight, bool IsTopToBottom, int slices, int stacks )
        {
            // Without offsets this uses the Texture constructor that takes no offset arguments.
            glBindTexture( -1
                , new Texture( TexturePath, IsLeftToRight, IsTopToBottom, slices, stacks ) );
        }

        // ---------------------------

        /// <summary>
        /// 全ポリゴン情にテクスチャを適用する。
        /// </summary>
        /// <param name="Texture">テクスチャ</param>
        public void glBindTexture( Texture Texture )
        {
            // Applies one Texture instance to all faces of the current object.
            glBindTexture( -1, Texture );
        }

        /// <summary>
        /// ポリゴン情報にテクスチャを適用する。
        /// </summary>
        /// <param name="ItemsNumber">登録番号</param>
        /// <param name="Texture">テクスチャ</param>
        public void glBindTexture( int ItemsNumber, Texture Texture )
        {
            // A negative index covers only faces already registered by glEnd, so faces added later
            // stay untextured; a non-negative index must be below Faces.Count or the List indexer
            // throws.
            if ( ItemsNumber < 0 )
            {
                foreach ( FaceItem item in CurrentObjectItem.Faces )
                {
                    item.Texture = Texture;
                }
            }
            else
            {
                CurrentObjectItem.Faces[ ItemsNumber ].Texture = Texture;
            }
        }

        /// <summary>
        /// テキスト情報から画像を作成し面情報適用する。
        /// </summary>
        /// <param name="Text">テキスト</param>
        /// <param name="Font">フォント情報</param>
        /// <param name="Color">テキストのフォアカラー</param>
        /// <param name="BackColor">テキストのバックカラー</param>
        /// <param name="IsTransparent">テキストの表示</param>
        public void glBindTexture( string Text, Font Font, Color Color, Color BackColor, bool IsTransparent )
        {
            // A throwaway 10x10 bitmap exists only to get a Graphics for MeasureString and is
            // disposed before the real bitmap is made.
            Bitmap bmp = new Bitmap( 10, 10 );
            Graphics gr = Graphics.FromImage( bmp );
            SizeF Size = gr.MeasureString( Text, Font );
            gr.Dispose();
            bmp.Dispose();
            // The measured size is truncated to whole pixels for the texture bitmap.
            Bitmap Texture = new Bitmap( ( int )Size.Width, ( int )Size.Height );
            Graphics draw = Graphics.FromImage( Texture );

            // Background first, then the text drawn from the top-left corner.
            draw.Clear( BackColor );
            using ( SolidBrush Brush = new SolidBrush( Color ) ) draw.DrawString( Text, Font, Brush, 0, 0 );
            draw.Dispose();

            // These settings go on the current object as a whole, not on single faces.
            CurrentObjectItem.IsTransparent = IsTransparent;
            CurrentObjectItem.BackColor = BackColor;

            // One slice per character and one stack: "ABC" gives 3 slices across the bitmap.
            Texture TextTexture = new Texture( Texture, false, true, Text.Length, 1, 0, 0 );
            Texture.Dispose();
            // Every face of the current object shares this one Texture instance.
            foreach ( FaceItem item in CurrentObjectItem.Faces )
            {
                item.Texture = TextTexture;
            }
        }

        /// <summary>
        /// ビューポートのサイズを設定し、現在のカメラ位置で中央座標を求める。
        /// </summary>
        public void SetViewSize( int Widht, int Height )
        {
            // This is the only place ViewSize is set, and CalcObjectsPoints culls vertices against
            // it, so this overload must run before drawing.
            ViewSize = new SizeF( Widht, Height );
            SetViewSize( Widht, Height, m_Camera.X, m_Camera.Y );
        }

        /// <summary>
        /// ビューポートのサイズを設定する。
        /// </summary>
        /// <param name="Width">カメラから見たビューポートの幅</param>
        /// <param name="Height">カメラから見たビューポートの高さ</param>
        /// <param name="WidthPos">カメラから見たビューポートの位置(Rate)</param>
        /// <param name="HeightPos">カメラから見たビューポートの位置(Rate)</param>
        public void SetViewSize( int Width, int Height, float WidthPos, float HeightPos )
        {
            // Example: 800x600 with rates 0.5 and 0.5 puts the centre at (400,300); Draw
            // recomputes it from the bitmap size anyway.
            m_Center.X = Width * WidthPos;
            m_Center.Y = Height * HeightPos;
        }

        /// <summary>
        /// カメラ視続
        /// </summary>
        public void gluPerspective( float forvy, float aspect, float near, float far )
        {
            // カメラ視点に表示される範囲
            m_forvy = forvy;
            // Degrees are converted for Math.Sin: 30 gives 0.5 and 90 gives 1.
            forvyRate = ( float )Math.Sin( forvy * Object3D.DegToRad );

            // カメラから捉えたビューポートの直径の大きさ
            m_aspect = aspect;

            // Near is only stored and exposed through the near property.
            m_near = near;
            m_far = far; // カメラから遠い物の見送り
        }

        /// <summary>
        /// カメラ位置を設定する
        /// </summary>
        public void SetCameraPoition( float RateWidth, float RateHeight, float RateDepth )
        {
            // Reads far, so call it after gluPerspective; before that far is 0 and the centre
            // depth becomes 0.
            m_Camera = new Rates( RateWidth, RateHeight, RateDepth );
            m_Center.Z = far * RateDepth;
        }

        /// <summary>
        /// 書き換えたデータをBitmapに出力する。
        /// </summary>
        public void Draw( Bitmap bmp, Color BackColor, bool IsDrawScale )
        {
            // Clears the bitmap, draws through its Graphics and disposes it.
            Graphics gr = Graphics.FromImage( bmp );
            gr.Clear( BackColor );

            Draw( gr, bmp, IsDrawScale );
            gr.Dispose();
        }

        /// <summary>
        /// 書き換えたデータをBitmapに出力する。
        /// </summary>
        public void Draw( Graphics gr, Bitmap bmp, bool IsDrawScale )
        {
            // The centre follows the bitmap size each frame, and the origin of gr is moved to it,
            // so DrawScale's default origin (0,0) lands at the centre.
            m_Center.X = bmp.Width * m_Camera.X;
            m_Center.Y = bmp.Height * m_Camera.Y;
            gr.TranslateTransform( Center.X, Center.Y );
            // Returns at once while the surface list is empty, so on the first frame only the
            // rebuild block below does work.
            CalcObjectsPoints( this.Surfaces, GroundPosition );

            // Surfaces are built once and reused; faces added after that are not shown until
            // glClear or Reset; Reset is not cleared here, so while true every frame rebuilds.
            if ( !Setup || Reset )
            {
                // Emptied first so a rebuild does not duplicate surfaces.
                this.Surfaces.Clear();
                CreateSurface( RootObject, RootObject.Surfaces, gr );
                // Run again so freshly built surfaces have projected points before painting.
                CalcObjectsPoints( Surfaces, GroundPosition );
                Setup = true;
            }
            Surfaces.Draw( bmp, Center );

            // The axis overlay is drawn on gr after Surfaces.Draw has painted into the bitmap.
            if ( IsDrawScale ) DrawScale( gr );
        }

        /// <summary>
        /// 3Dモード描画の描画初期化
        /// </summary>
        public void DrawInit( Bitmap bmp, Color BackColor )
        {
            // Clears the bitmap and sets the centre; the transform is applied to a Graphics
            // disposed right away, so only the clear and the centre value remain.
            Graphics gr = Graphics.FromImage( bmp );
            gr.Clear( BackColor );

            m_Center.X = bmp.Width * m_Camera.X;
            m_Center.Y = bmp.Height * m_Camera.Y;
            gr.TranslateTransform( Center.X, Center.Y );
            gr.Dispose();
        }


        // ---------------------------------
        // private funciton
        // ---------------------------------

        /// <summary>
        /// 面情報を作成する
        /// </summary>
        public void CreateSurface( ObjectItem oi, Surfaces Surfaces, Graphics gr )
        {
            // Recurses through the tree: an object with children contributes only through them, so
            // only leaf objects' faces become surfaces; the root always has children after
            // glClear, so its own faces are never used.
            Surface Face;

            // 子供のオブジェクトに、子オブジェクトが含まれる
            if ( oi.Children.Count > 0 )
            {
                foreach ( ObjectItem o in oi.Children )
                {
                    CreateSurface( o, Surfaces, gr );
                }
            }
            else
            {
                Face = null;
                // One dictionary per leaf object, so vertex merging spans all faces of one object
                // but never crosses objects.
                Dictionary<string, VertexItem> dic = new Dictionary<string, VertexItem>();
                foreach ( FaceItem f in oi.Faces )
                {
                    // Merging is on when asked for, when every vertex has a normal count to match,
                    // or when there are half as many normals (integer division: 4 or 5 vertices
                    // with 2 normals both qualify); merged keys read each vertex's NormalItem.
                    bool IsOpt = f.IsOptimze || f.Verts.Count == f.Norms.Count
                              || f.Verts.Count / 2 == f.Norms.Count;
                    switch ( f.LineStyle )
                    {
                        // 単一線
                        case GL_POINTS:
                            // One wire surface per vertex; points are never merged.
                            for ( int i = 0; i < f.Verts.Count; ++i )
                            {
                                VertexItem[] vip = GetVertexItems( dic, false, f.Verts[ i ] );
                                Face = Surfaces.Add( oi, f, 0, vip[ 0 ] );
                                Face.DrawUnit = DrawLineUnit;
                                Face.IsWire = true;
                            }
                            break;

                        // 数珠繋ぎ線分
                        case GL_LINES:
                            // Pairs 0-1, 2-3 and so on; an odd last vertex is skipped, so 5
                            // vertices give 2 lines.
                            for ( int i = 0; i < f.Verts.Count - 1; i += 2 )
                            {
                                VertexItem[] vip = GetVertexItems( dic, IsOpt, f.Verts[ i ], f.Verts[ i + 1 ] );
                                Face = Surfaces.Add( oi, f, 0, vip[ 0 ], vip[ 1 ] );
                                Face.DrawUnit = DrawLineUnit;
                                Face.IsWire = true;
                            }
                            break;

                        // 多角形の周囲のみの線分
                        case GL_LINE_LOOP: case GL_LINE_STRIP:
                            // A loop runs Count segments and a strip Count-1: 4 vertices give 0-1,
                            // 1-2, 2-3, 3-0 for a loop and the first three for a strip; IsWire is
                            // not set in this case.
                            for ( int i = 0; i < f.Verts.Count - ( f.LineStyle == GL_LINE_STRIP ? 1 : 0 ); ++i )
                            {
                                // Only the last iteration of a loop reaches here, and it closes
                                // back to vertex 0.
                                if ( i + 1 == f.Verts.Count )
                                {
                                    VertexItem[] vip = GetVertexItems( dic, IsOpt, f.Verts[ i ], f.Verts[ 0 ] );
                                    Face = Surfaces.Add( oi, f, 0, vip[ 0 ], vip[ 1 ] );
                                }
                                else
                                {
                                    VertexItem[] vip = GetVertexItems( dic, IsOpt, f.Verts[ i ], f.Verts[ i + 1 ] );
                                    Face = Surfaces.Add( oi, f, 0, vip[ 0 ], vip[ 1 ] );
                                }
                                Face.DrawUnit = DrawLineUnit;
                            }
                            break;
                        // 多角形
                        case GL_POLYGON:
                            {
                                // Steps by 3 but takes 4 vertices, so quads share an edge vertex:
                                // 0-3, then 3-6; k counts 4 per quad.
                                int k = 0;
                                for ( int i = 0; i < f.Verts.Count - 3; i += 3 )
                                {
                                    VertexItem[] vip = GetVertexItems( dic, IsOpt, f.Verts[ i ], f.Verts[ i + 1 ], f.Verts[ i + 2 ], f.Verts[ i + 3 ] );
                                    Face = Surfaces.Add( oi, f, 0, vip[ 0 ], vip[ 1 ], vip[ 2 ], vip[ 3 ] );
                                    Face.DrawUnit = DrawFaceUnit;
                                    k += 4;
                                }
                                // 3 vertices: no quad, k is 0, triangle (1,2,0); 4 vertices: one
                                // quad, 4 % 4 is 0, no triangle; 5 vertices: quad 0-3 and 5 % 4 is
                                // 1, so triangle (3,4,0); 7 vertices: two quads, 7 % 8 is 7, no
                                // triangle.
                                if ( k == 0 ? f.Verts.Count == 3 : f.Verts.Count % k == 1 )
                                {
                                    VertexItem[] vip = GetVertexItems( dic, IsOpt, f.Verts[ f.Verts.Count - 2 ], f.Verts[ f.Verts.Count - 1 ], f.Verts[ 0 ] );
                                    Face = Surfaces.Add( oi, f, 5, vip[ 0 ], vip[ 1 ], vip[ 2 ] );
                                    Face.DrawUnit = DrawFaceUnit;
                                }
                                break;
                            }

                        // 独立した三角形
                        case GL_TRIANGLES:
                            // Groups of three; leftovers are dropped, so 7 vertices give 2
                            // triangles.
                            for ( int i = 0; i < f.Verts.Count - 2; i += 3 )
                            {
                                VertexItem[] vip = GetVertexItems( dic, IsOpt, f.Verts[ i ], f.Verts[ i + 1 ], f.Verts[ i + 2 ] );
                                Face = Surfaces.Add( oi, f, 5, vip[ 0 ], vip[ 1 ], vip[ 2 ] );
                                Face.DrawUnit = DrawFaceUnit;
                            }
                            break;
                        // 連続した三角形
                        case GL_TRIANGLE_STRIP:
                            // Count-2 triangles (0,1,2), (1,2,3) ..., each taken in plain index
                            // order.
                            for ( int i = 0; i < f.Verts.Count - 2; ++i )
                            {
                                VertexItem[] vip = GetVertexItems( dic, IsOpt, f.Verts[ i ], f.Verts[ i + 1 ], f.Verts[ i + 2 ] );
                                Face = Surfaces.Add( oi, f, 5, vip[ 0 ], vip[ 1 ], vip[ 2 ] );
                                Face.DrawUnit = DrawFaceUnit;
                            }
                            break;
                        // 飛魚型三角形
                        case GL_TRIANGLE_FAN:
                            // Vertex 0 is the hub: triangles (0,1,2), (0,2,3) ...; the last pass
                            // does nothing because i+1 reaches Count.
                            for ( int i = 1; i < f.Verts.Count; ++i )
                            {
                                if ( i + 1 < f.Verts.Count )
                                {
                                    VertexItem[] vip = GetVertexItems( dic, IsOpt, f.Verts[ 0 ], f.Verts[ i ], f.Verts[ i + 1 ] );

                                    // Num was set by glEnd to the face's index, so only the
                                    // object's first face uses AddFun.
                                    if ( f.Num == 0 )
                                        Face = Surfaces.AddFun( oi, f, 5, vip[ 0 ], vip[ 1 ], vip[ 2 ] );
                                    else
                                        Face = Surfaces.Add( oi, f, 5, vip[ 0 ], vip[ 1 ], vip[ 2 ] );
                                    Face.DrawUnit = DrawFaceUnit;
                                }
                            }
                            break;
                        // 四角形 四角形
                        case GL_QUADS:
                            // Groups of four; leftovers are dropped.
                            for ( int i = 0; i < f.Verts.Count - 3; i += 4 )
                            {
                                VertexItem[] vip = GetVertexItems( dic, IsOpt, f.Verts[ i ], f.Verts[ i + 1 ], f.Verts[ i + 2 ], f.Verts[ i + 3 ] );
                                Face = Surfaces.Add( oi, f, 0, vip[ 0 ], vip[ 1 ], vip[ 2 ], vip[ 3 ] );
                                Face.DrawUnit = DrawFaceUnit;
                            }
                            break;
                        // 接続した四角形連続面 
                        case GL_QUAD_STRIP:
                            // Pairs of vertices form quads in perimeter order i, i+1, i+3, i+2: 6
                            // vertices give (0,1,3,2) and (2,3,5,4).
                            for ( int i = 0; i < f.Verts.Count; i += 2 )
                            {
                                if ( i + 3 < f.Verts.Count )
                                {
                                    VertexItem[] vip = GetVertexItems( dic, IsOpt, f.Verts[ i ], f.Verts[ i + 1 ], f.Verts[ i + 3 ], f.Verts[ i + 2 ] );
                                    Face = Surfaces.Add( oi, f, 6, vip[ 0 ], vip[ 1 ], vip[ 2 ], vip[ 3 ] );
                                    Face.DrawUnit = DrawFaceUnit;
                                }
                            }
                            break;
                    }
                }



            }
        }


        /// <summary>
        /// 有効のクラス情報が渡された場合は最適化し、無い場合はそのまま返す。
        /// </summary>
        /// <param name="pDic"></param>
        /// <param name="vip"></param>
        /// <returns></returns>
        private VertexItem[] GetVertexItems( Dictionary<string, VertexItem> pDic,
                                            bool IsOpt, params VertexItem[] vip )
        {
            // Returns a new array, leaving vip as passed; with merging on, vertices whose position
            // and normal text match are replaced by the first one seen, so shared vertices are
            // transformed once per pass.
            VertexItem[] Items = new VertexItem[ vip.Length ];
            for ( int k = 0; k < Items.Length; ++k )
            {
                Items[ k ] = vip[ k ];
                if ( IsOpt )
                {
                    // The key is the text of the model position and the normal joined by "/", so
                    // two vertices match only when both texts are identical.
                    string Key = Items[ k ].ini.ToString() + "/" + Items[ k ].NormalItem.ini.ToString();
                    if ( pDic.ContainsKey( Key ) ) Items[ k ] = pDic[ Key ];
                    else pDic.Add( Key, Items[ k ] );
                }
            }
            return Items;
        }


        /// <summary>
        /// 有効のクラス情報が渡された場合は最適化し、無い場合はそのまま返す。
        /// </summary>
        /// <param name="pDic"></param>
        /// <param name="vip"></param>
        /// <returns></returns>
        private VertexItem[] GetVertexItems( Dictionary<Point3D, VertexItem> pDic,
                                            bool IsOpt, params VertexItem[] vip )
        {
            // Keys on the Point3D itself, so merging uses position alone and ignores normals.
            VertexItem[] Items = new VertexItem[ vip.Length ];
            for ( int k = 0; k < Items.Length; ++k )
            {
                Items[ k ] = vip[ k ];
                if ( IsOpt )
                {
                    if ( pDic.ContainsKey( Items[ k ].ini ) ) Items[ k ] = pDic[ Items[ k ].ini ];
                    else pDic.Add( Items[ k ].ini, Items[ k ] );
                }
            }
            return Items;

        }

        /// <summary>
        /// 格納された情報を計算を実行する。
        /// </summary>
        public void CalcObjectsPoints( Surfaces Surfaces )
        {
            // Uses the engine's current GroundPosition.
            CalcObjectsPoints( Surfaces, GroundPosition );
        }

        /// <summary>
        /// 格納された情報を計算を実行する。
        /// </summary>
        public void CalcObjectsPoints( Surfaces Surfaces, Point3D GroundPosition )
        {
            // Nothing is built yet, so no counters move.
            if ( Surfaces.Items.Count == 0 ) return;

            // Both counters go up once per pass; a vertex whose CalcCount already equals
            // zBuffCount was transformed earlier in this pass through another surface.
            ++RootObject.CalcCount;
            ++Surfaces.zBuffCount;

            // Depth window: far 1000, Camera.Z 0.5 and scales 1 give BackSize 500 and OverSize
            // 1000, so surfaces centred beyond Z 500 or below -1000 are hidden.
            float BackSize = Camera.Z * far * RootObject.ScaleRate.Z * Scale.Z;
            float OverSize = far * RootObject.ScaleRate.Z * Scale.Z;
            // LightMin 0.2 gives Lbase 51 and Ldiv 204/90, about 2.27 per unit of the cosine term.
            float Lbase = 255 * RootObject.Light.m_LightMin;
            float Ldiv = ( 255 - Lbase ) / 90; //255 * 1, 90°では最大値は0
            // The ground offset is rotated by the view once per pass and added to every vertex.
            Point3D Ground = Object3D.Rotate3D( LookMatrix, GroundPosition );
            // Normals within 90 degrees of this direction count as facing the viewer.
            Point3D BackSideFace = new Point3D( 0, 0, 1 );

            foreach ( Surface sur in Surfaces.Items )
            {
                Point3D FacePoint = new Point3D( 0, 0, 0 );
                int DrawCount = 0;

                foreach ( VertexItem vip in sur.Vertexs )
                {
                    // Transform only on the first visit of this pass.
                    if ( Surfaces.zBuffCount != vip.CalcCount )
                    {
                        // Visible until a test below says otherwise.
                        vip.IsDraw = true;

                        // z軸回転（立体の回転）
                        vip.p3d = Object3D.Rotate3D( sur.ParentObject.RotateMatrix, vip.ini );
                        // z軸回転（視界の回転）
                        vip.p3d = Object3D.Rotate3D( LookMatrix, vip.p3d );
                        // Object rotation, then view rotation, then ground and object position are
                        // added unrotated; glRotatePosition is what pre-rotates Position by the
                        // view.
                        vip.p3d += Ground + sur.ParentObject.Position; // 接地設定と移動量を考慮

                        // 拡大処理(3d値)
                        vip.bzw = Object3D.Scale( vip.p3d, sur.ParentObject.ScaleRate.X * Scale.X,
                                                           sur.ParentObject.ScaleRate.Y * Scale.Y,
                                                           sur.ParentObject.ScaleRate.Z * Scale.Z );
                    }
                    // Sums every visited vertex, including ones transformed earlier in this pass.
                    FacePoint = FacePoint + vip.bzw;

                    // Perspective factor: with far 1000 and forvyRate 0.5, z 200 gives 1.1, z
                    // -2000 gives 0 and is kept, z -3000 gives -0.5 and hides the surface.
                    float tempSize = 1 + vip.bzw.Z / far * forvyRate;
                    if ( tempSize < 0 )
                    {
                        // One vertex past the limit hides the whole surface and stops the loop, so
                        // its remaining vertices are not visited.
                        vip.CalcCount = RootObject.CalcCount;
                        sur.IsDraw = false;
                        vip.IsDraw = false;
                        DrawCount = 0;
                        break;
                    }

                    // Projection, screen test and lighting run once per vertex per pass.
                    if ( Surfaces.zBuffCount != vip.CalcCount )
                    {
                        // 画面に表示される座標を求める
                        vip.p3d = Object3D.Scale( vip.bzw, tempSize );

                        // Screen point is Center.X plus x and Center.Y minus y; with ViewSize 640
                        // wide and margin 20, x from -20 up to below 660 is kept; ViewSize stays
                        // 0x0 until SetViewSize(width, height) runs.
                        if ( ( Center.X + vip.p3d.X < -OverWidthSize || Center.X + vip.p3d.X >= ViewSize.Width + OverWidthSize
                            || Center.Y - vip.p3d.Y < -OverHeightSize || Center.Y - vip.p3d.Y >= ViewSize.Height + OverHeightSize ) )
                        {
                            vip.IsDraw = false;
                        }

                        // Off-screen vertices skip the normal and light work.
                        NormalItem Nor = vip.NormalItem;    // 表示の座標が画面外の時、面の裏表計算を省略
                        if ( Nor != null && vip.IsDraw )
                        {
                            // Unlit default; the back-face and light results below overwrite it.
                            Nor.LightAngleRate = 0;
                            Nor.p3d = Object3D.Rotate3D( sur.ParentObject.RotateMatrix, Nor.ini );
                            // The normal gets the same two rotations as the vertex but no
                            // translation or scale; for all styles except the three line styles, a
                            // normal 90 degrees or more from (0,0,1) hides the vertex unless the
                            // object draws back sides.
                            Nor.p3d = Object3D.Rotate3D( LookMatrix, Nor.p3d );

                            // 裏面処理かい？
                            if ( sur.ParentFace.LineStyle != GL_LINES && sur.ParentFace.LineStyle != GL_LINE_STRIP
                                  && sur.ParentFace.LineStyle != GL_LINE_LOOP )
                                vip.IsDraw = Object3D.WhatAngle( Nor.p3d, BackSideFace ) < 90 || sur.ParentObject.IsDrawBackSide;

                            // 一応、透過しない場合ライトの影響をうける
                            if ( IsLight && vip.IsDraw )
                            {
                                // Lit vertices start at 0.5, which wire surfaces keep.
                                Nor.LightAngleRate = 0.5f;

                                // ライトの影響をうける
                                if ( vip.IsDraw && !sur.IsWire )
                                {
                                    // ライトの影響を計算
                                    float rad = Object3D.WhatAngle( Nor.p3d, sur.ParentObject.Light.m_LightPos );
                                    // For double-sided objects angles beyond 90 are mirrored, 120
                                    // becoming 60, so back sides are lit like front sides.
                                    if ( sur.ParentObject.IsDrawBackSide && rad > 90 ) rad = 180 - rad;
                                    // Scaled cosine: 0 degrees gives 90, 60 gives 45, 90 gives 0,
                                    // and larger angles go negative.
                                    double cos = 90 * Math.Cos( rad * Object3D.DegToRad );
                                    // With LightMin 0.2, LightMax 1 and ReflectionRate 1: angle 0
                                    // gives 2.27*90/255+0.2, about 1.0; angle 60 gives about 0.6.
                                    Nor.LightAngleRate = Ldiv * ( float )cos / 255 * LightMax * sur.ParentObject.ReflectionRate + sur.ParentObject.Light.LightMin;
                                }
                            }
                        }
                    }

                    // Counts visible vertices for the surface decision below.
                    if ( vip.IsDraw ) ++DrawCount;
                    // Marks the vertex as done for this pass so shared surfaces reuse it.
                    vip.CalcCount = Surfaces.zBuffCount;
                }
                // Centroid of the scaled positions, used for the depth test below.
                sur.FacePoint = FacePoint / ( float )sur.Vertexs.Length;

                // Surfaces centred outside the depth window from BackSize and OverSize are hidden
                // even if vertices are on screen.
                if ( DrawCount > 0 && ( sur.FacePoint.Z > BackSize || sur.FacePoint.Z < -OverSize ) )
                    DrawCount = 0;

                // A surface with a single visible vertex is hidden unless the object draws points,
                // which is why GL_POINTS surfaces need IsDrawPoints.
                if ( DrawCount == 1 && !sur.ParentObject.IsDrawPoints )
                    DrawCount = 0;

                // Copied to the parent face, so a face split into several surfaces keeps the
                // values of its last surface.
                sur.IsDraw = DrawCount > 0;
                sur.ParentFace.FacePoint = sur.FacePoint;
                sur.ParentFace.IsDraw = sur.IsDraw;

            }
        }

        /// <summary>
        /// ヘルプを表示する(スケールのみ)
        /// </summary>
        public void DrawScale( Graphics gr )
        {
            // Origin 0,0 is the viewport centre once Draw has translated gr; axes reach 300 units
            // each way.
            DrawScale( gr, new PointF( 0, 0 ), 300, IsLight );
        }

        /// <summary>
        /// ヘルプを表示する
        /// </summary>
        public void DrawScale( Graphics gr, PointF Center, int Length, bool IsLigt )
        {
            // Uses the current view matrix and the stored camera angles.
            DrawScale( gr, LookMatrix, new Angles( dLookX, dLookY, dLookZ ), Center, Length, IsLigt );
        }

        /// <summary>
        /// ヘルプを表示する
        /// </summary>
        public void DrawScale( Graphics gr, Matrix4x4 LookMatrix, Angles deg, PointF Center, int Length, bool IsLigt )
        {
            Point3D StartPos;
            Point3D EndPos;

            if ( IsLigt )
            {
                // Line from the origin to the light position scaled by the root's ScaleRate with Y
                // negated for screen space; gray when the light Z is negative, white otherwise.
                if ( RootObject.Light.m_LightPos.Z < 0 )
                    gr.DrawLine( Pens.LightGray, 0, 0,
                                RootObject.Light.m_LightPos.X * RootObject.ScaleRate.X,
                                -RootObject.Light.m_LightPos.Y * RootObject.ScaleRate.Y );
                else
                    gr.DrawLine( Pens.White, 0, 0,
                                RootObject.Light.m_LightPos.X * RootObject.ScaleRate.X,
                                -RootObject.Light.m_LightPos.Y * RootObject.ScaleRate.Y );

                // The F format uses the culture's default number of decimals.
                string LightText = string.Format( "Light ({0:F}/{1:F}/{2:F})",
                                                    RootObject.Light.m_LightPos.X,
                                                    RootObject.Light.m_LightPos.Y,
                                                    RootObject.Light.m_LightPos.Z );
                gr.DrawString( LightText, Font, Brushes.White,
                                RootObject.Light.m_LightPos.X * RootObject.ScaleRate.X,
                                -RootObject.Light.m_LightPos.Y * RootObject.ScaleRate.Y );
            }

            // Labels show the passed angles mod 360, not values read from the matrix.
            string XDeg = string.Format( "X ({0:F})", deg.X % 360 );
            string YDeg = string.Format( "Y ({0:F})", deg.Y % 360 );
            string ZDeg = string.Format( "Z ({0:F})", deg.Z % 360 );

            // Each axis runs from -Length to +Length, rotated by the view; only X and Y are used,
            // with no perspective, and Y is negated.
            StartPos = Object3D.Rotate3D( LookMatrix, new Point3D( -Length, 0, 0 ) );
            EndPos = Object3D.Rotate3D( LookMatrix, new Point3D( Length, 0, 0 ) );

            gr.DrawLine( Pens.Yellow, Center.X + StartPos.X, Center.Y - StartPos.Y, Center.X + EndPos.X, Center.Y - EndPos.Y );
            // X in yellow, Y in red and Z in light green, each labelled at its positive end.
            gr.DrawString( XDeg, Font, Brushes.Yellow, Center.X + EndPos.X, Center.Y - EndPos.Y );

            StartPos = Object3D.Rotate3D( LookMatrix, new Point3D( 0, -Length, 0 ) );
            EndPos = Object3D.Rotate3D( LookMatrix, new Point3D( 0, Length, 0 ) );

            gr.DrawLine( Pens.Red, Center.X + StartPos.X, Center.Y - StartPos.Y, Center.X + EndPos.X, Center.Y - EndPos.Y );
            gr.DrawString( YDeg, Font, Brushes.Red, Center.X + EndPos.X, Center.Y - EndPos.Y );

            StartPos = Object3D.Rotate3D( LookMatrix, new Point3D( 0, 0, -Length ) );
            EndPos = Object3D.Rotate3D( LookMatrix, new Point3D( 0, 0, Length ) );

            gr.DrawLine( Pens.LightGreen, Center.X + StartPos.X, Center.Y - StartPos.Y, Center.X + EndPos.X, Center.Y - EndPos.Y );
            gr.DrawString( ZDeg, Font, Brushes.LightGreen, Center.X + EndPos.X, Center.Y - EndPos.Y );
        }
        
        /// <summary>
        /// 指定した座標に点を描画する。
        /// </summary>
        public void DrawPoint( Bitmap bmp, Point3D p3d, Color Color )
        {
            // Only the view rotation is applied, with no ground offset, scale or perspective, and
            // Y is added to the centre rather than subtracted.
            Point3D p3 = Object3D.Rotate3D( LookMatrix, p3d );

            // Keeps a one-pixel margin because the mark touches neighbours at plus and minus 1,
            // and SetPixel throws outside the bitmap.
            if ( Center.X + p3.X - 1 < 0 || Center.X + p3.X + 1 >= bmp.Width ) return;
            if ( Center.Y + p3.Y - 1 < 0 || Center.Y + p3.Y + 1 >= bmp.Height ) return;

            // Five pixels: the point, its right and lower neighbours, and the two diagonal
            // neighbours down-right and up-left.
            bmp.SetPixel( ( int )( Center.X + p3.X ), ( int )( Center.Y + p3.Y ), Color );
            bmp.SetPixel( ( int )( Center.X + p3.X + 1 ), ( int )( Center.Y + p3.Y + 1 ), Color );
            bmp.SetPixel( ( int )( Center.X + p3.X - 1 ), ( int )( Center.Y + p3.Y - 1 ), Color );
            bmp.SetPixel( ( int )( Center.X + p3.X + 1 ), ( int )( Center.Y + p3.Y ), Color );
            bmp.SetPixel( ( int )( Center.X + p3.X ), ( int )( Center.Y + p3.Y + 1 ), Color );
        }
    }
}
