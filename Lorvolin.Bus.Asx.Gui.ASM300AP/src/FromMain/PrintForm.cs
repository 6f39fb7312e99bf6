/*
 * Shows a print preview of a captured camera image and prints it in one of two layouts, chosen by
 * which constructor built the form. The image constructor produces a single page: a bordered
 * header with date, recorder and camera, then the scaled picture, all drawn by MakePrintImage. The
 * POS constructor builds text blocks around an optional image. MakePrintImageForPOS lays these out
 * one page per call, using OutputPrintAutoAjust to wrap lines and cut each block at the page
 * bottom. Drawn text is deleted from the block, so the next call resumes where the last one
 * stopped. The preview control renders its own document and uses up those blocks, so the first
 * real page restores them from the *Copy fields and resets the counters before drawing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using System.Globalization;
using System.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
	/// <remarks>
	/// printForm で利用しているstatic変数は全て、スレッドセーフだと思います。
	/// </remarks>
	public class PrintForm : Form
	{
		/// <summary>
		/// Picture drawn on the page; the POS constructor leaves it null when no image is given,
		/// and the POS layout then skips the whole image section.
		/// </summary>
		private System.Drawing.Image _img = null;   // 印刷イメージ
		private string _recorderName = null;		//録画サーバ名称
		private string _cameraName = null;			//カメラ名称
		private string _dispDateTime = null;		//表示日時

		/// <summary>録画装置ID。</summary>
		private int _equipmentId;
        /// <summary>カメラID。</summary>
        private int _cameraId;

		// static変数
		private const int   CharacterSize       = 9;
		/// <summary>
		/// Fixed layout values in page units; TitlePositionX is also the base for the header row
		/// height (+10 = 30), the image top (*5 = 100) and the POS text start.
		/// </summary>
		private const int   PenSize             = 1;
		private const int   TitlePositionX      = 20;
		/// <summary>
		/// X offset, from the frame's left edge, of the header values that sit beside their labels.
		/// </summary>
		private const int   DetaPosition        = 250;
		/// <summary>
		/// Form size, width by height, applied to match the preview document's orientation.
		/// </summary>
		private const int   LongSide            = 730;
		private const int   ShortSide           = 520;
		/// <summary>
		/// Share of the margin height given to the image in the landscape POS layout.
		/// </summary>
		private const double ImageHeightRate    = 2.0D / 3.0D;

		/// <summary>
		/// POS text blocks are consumed while printing: OutputPrintAutoAjust deletes what it drew,
		/// so after a full pass each block is empty or null.
		/// </summary>
		private string _transactionTitle;         // POST TITLE送信プリントデータ
		private string _transactionData;       // POS TRANSACTION送信プリントデータ
		private string _endTime;               // 終了時刻プリントデータ
        private string _memo;                  // メモ
		private string _beforePrintImageTxt;   // 画像前プリントデータ
		private string _snapshotTimeTxt;       // スナップショット時刻プリントデータ
		private string _afterPrintImageTxt;   // 画像後プリントデータ

		// コピー用
		private string _transactionTitleCopy = null;
		/// <summary>
		/// Untouched copies of the POS blocks, written once in the constructor and read back when
		/// the real print starts after the preview has emptied the originals.
		/// </summary>
		private string _transactionDataCopy = null;
		private string _endTimeCopy = null;
        private string _memoCopy = null;
        private string _beforePrintImageTxtCopy = null;
		private string _snapshotTimeTxtCopy = null;
		private string _afterPrintImageTxtCopy = null;

		// ヘッダフッタ出力位置管理用変数
		private int _printPos = 0;

		// ページ数管理用変数
		private int _printPage = 0;

		// POS取引書式出力判定
		private bool _isPOS = false;

		// 印刷画像の判定用フラグ
		private bool _isPrintImage = false;
		/// <summary>
		/// Set on the first real printed page so the restore from the copies runs once per print
		/// job.
		/// </summary>
		private bool _isPrint = false;

		// プレビュー画面印刷時用フラグ
		private int _previewCount = 0;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PrintDialog printDialog;
		/// <summary>
		/// Document sent to the printer through printDialog; the preview control renders a separate
		/// PrintDocument created in InitializeComponent, so the dialog's settings apply to this one
		/// only.
		/// </summary>
		private System.Drawing.Printing.PrintDocument printDocument;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button printBtn;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.PrintPreviewControl printPreviewControl;

		/// <summary>
		/// The image is required and is checked only after the controls are built; the name and
		/// date strings are drawn as given.
		/// </summary>
		public PrintForm(Image image, string recorderName, string cameraName, string dispDateTime, int equipmentId , int cameraId)
		{
			APLog.Print("TRACE", APLog.LogLevel.Trace, "PrintForm.PrintForm()" );

			InitializeComponent();
            ChageDesigner();

			//パラメータチェック
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}
			_img = image;
			_recorderName = recorderName;
			_cameraName = cameraName;
			_dispDateTime = dispDateTime;

			_equipmentId = equipmentId;
            _cameraId = cameraId;

            // Resource lookups made later on this thread, such as the MainAPResource labels drawn
            // on the page, follow the configured culture; the designer resources were already
            // applied above under the previous culture.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(RegistryAssistant.Instance.Culture);

			// プレビュー画面のスケール設定(PropertyPageコードで操作すると該当処理が無効になる)
			printPreviewControl.AutoZoom = true;

			// プレビュー画面の設定変更
			if (printPreviewControl.Document.DefaultPageSettings.Landscape)
			{
				// Landscape gives a 730 x 520 form, portrait 520 x 730, based on the preview
				// document's default page settings.
				this.Size = new Size(LongSide, ShortSide);	   
			}
			else
			{
				this.Size = new Size(ShortSide, LongSide);   
			}
			// StandardPrintController prints without the status dialog that PrintDocument shows by
			// default.
			printDocument.PrintController = new StandardPrintController();
		}

		/// <summary>
		///  フォームが最初に表示された後に発生する
		/// </summary>
		private void PrintForm_Shown(object sender, EventArgs e)
		{
			FW.Common.NotoSans.Instance.SetNotoSans(this);
		}

		private void previewDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			APLog.Print("TRACE", APLog.LogLevel.Trace, "PrintForm.previewDocument_PrintPage()" );

			// printable area is the area inside the margins. The origin of this area 
			//-- is at the position defined by the margins on the page. 
			// so to move it to the correct origin relative to the paper we need to 
			//-- bump it down and to the right the same amount as the margins.
			// The margins are usually around 25. therefore we need to shift the 
			//-- printable area right by 25 and down by 25 units.
			float minWidth = e.PageSettings.PrintableArea.X + 1;
			// Preview drawing starts at the page corner, so the printable-area origin plus 1 is
			// added; e.g. PrintableArea.X 25 gives minWidth 26. The printer handler uses a plain 1
			// instead.
			float minHight = e.PageSettings.PrintableArea.Y + 1;

			// コメントの出力を制御するフラグ
			if (!_isPOS)
			{
				// 印刷物作成
				MakePrintImage(e, minWidth, minHight);
			}
			else
			{
				// 印刷物作成
				MakePrintImageForPOS(e, minWidth, minHight);

				// _printPage has already been advanced by the finally block in
				// MakePrintImageForPOS. After the ninth preview page the count exceeds 8 and the
				// preview stops, even if text remains.
				_previewCount++;
				// 現在印刷しているページ数カウント
				if (_previewCount > 8)
				{
					// 印刷ページをプレビュー ウインドウに送る
					e.HasMorePages = false;
				}
				else
				{
					// One column per page rendered so far, so the preview shows the pages side by
					// side.
					printPreviewControl.Columns = _printPage;
				}
				printPreviewControl.UseAntiAlias = true;
				printPreviewControl.InvalidatePreview();
			}

			// The print button becomes visible and the Enter target once a preview page has been
			// drawn.
			printBtn.Visible = true;
			this.ActiveControl = printBtn;
			this.AcceptButton = printBtn;	
		}

		private void printBtn_Click(object sender, EventArgs e)
		{
			APLog.Print("TRACE", APLog.LogLevel.Trace, "PrintForm.printBtn_Click()" );

			if (printDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// IsValid reports whether PrinterName, as chosen in the dialog, names a usable
					// printer.
					if (printDocument.PrinterSettings.IsValid)
					{
						// printDialog.Document is printDocument, so this raises
						// printDocument_PrintPage once per page until HasMorePages is false.
						printDialog.Document.Print();

						// The operation log entry is written only when Print returns without
						// throwing.
						OperationLogWriter.Write("OPE_LOG_IMG_PRINT", this._equipmentId, this._cameraId, "OPE_LOG_FORMNAME_MAIN");

						Close();
					}
					else
					{
						MessageBox.Show(
							MainAPResource.PRINT_MSG_IMAGE_ERR,
							MainAPResource.PRINT_MSG_TITLE,
							MessageBoxButtons.OK,
							MessageBoxIcon.Warning,
							MessageBoxDefaultButton.Button1,
							0);

						// クローズ
						Close();
					}
				}
				catch (Exception ex)
				{
					// Any failure while printing is logged at Fatal level, shown as the same
					// warning as an invalid printer, and the form closes.
					APLog.Print("TRACE", APLog.LogLevel.Fatal, "PrintForm.printBtn_Click()" + ex.Message );
					MessageBox.Show(
						MainAPResource.PRINT_MSG_IMAGE_ERR,
						MainAPResource.PRINT_MSG_TITLE,
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning,
						MessageBoxDefaultButton.Button1,
						0);

					// クローズ
					Close();
				}
			}
		}

		private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			APLog.Print("TRACE", APLog.LogLevel.Trace, "PrintForm.printDocument_PrintPage()" );

			// Printer graphics start at the printable area already, so only the 1-unit inset is
			// used here, unlike the preview handler.
			float minWidth = 1;
			float minHight = 1;

			if (!_isPOS)
			{
				// 印刷物作成
				MakePrintImage(e, minWidth, minHight);
			}
			else
			{
				APLog.Print("MainAp", APLog.LogLevel.Trace, "PrintForm.printDocument_PrintPage()" );

				// Only the first page of a print job resets the counters and restores the blocks;
				// later pages must continue from the shortened text.
				if (_isPrint == false)
				{
					_printPage = 0;

					// 前回の編集状態をクリアする
					 _previewCount = 0;

					// 再印刷時のため、値をもどす
					_transactionTitle = _transactionTitleCopy;
					_transactionData = _transactionDataCopy;
					_endTime = _endTimeCopy;
					_memo = _memoCopy;
					_beforePrintImageTxt = _beforePrintImageTxtCopy; ;
					_snapshotTimeTxt = _snapshotTimeTxtCopy; ;
					_afterPrintImageTxt = _afterPrintImageTxtCopy; ;

					// Cleared so the image, already drawn in the preview, is drawn again on paper.
					_isPrintImage = false;

					_isPrint = true;
				}
				MakePrintImageForPOS(e, minWidth, minHight);
			}
		}

		/// <summary>
		/// 印刷イメージを作成する
		/// </summary>
		/// <param name="e"></param>
		/// <param name="minWidth"></param>
		/// <param name="minHight"></param>
		private void MakePrintImage(PrintPageEventArgs e, float minWidth, float minHight)
		{
			APLog.Print("TRACE", APLog.LogLevel.Trace, "PrintForm.MakePrintImage()" );

			//canvas のheight, width の取得
			float width = e.PageSettings.PrintableArea.Width - 2;
			// The 2-unit reduction, together with the 1-unit origin, keeps the 1-wide frame lines
			// inside the printable area.
			float height = e.PageSettings.PrintableArea.Height - 2;

			// フォントサイズ変更 
			Font newFont = (Font) this.Font.Clone();

			// 線の色
			Pen p = new Pen(Color.Black, 1);

			// 文字列の書式設定 
			StringFormat drawFormat = new StringFormat();

			// ヘッダの出力処理

			// 印刷物作成
			if (e.PageSettings.Landscape)
			{
				// 取得画像の最大横幅
				float maxParaWidth = width -(TitlePositionX+90) ;

				// 画像横サイズ計算
				float imageWidth = maxParaWidth * _img.Size.Width / _img.Size.Height;

				// 外枠床面積
				float drawRecWidth = imageWidth + TitlePositionX;

				// センタリング位置
				float lrPosition = (height - drawRecWidth) / 2;

				// 印刷物作成   !Landscape = portrait
				e.Graphics.DrawString(MainAPResource.PRINT_ETC_DATE_TITLE, newFont, Brushes.Black, lrPosition + minWidth + TitlePositionX, minHight + 10, drawFormat);
				e.Graphics.DrawString(MainAPResource.PRINT_ETC_RECORDER_TITLE, newFont, Brushes.Black, lrPosition + minWidth + TitlePositionX, minHight + 40, drawFormat);
				e.Graphics.DrawString(MainAPResource.PRINT_ETC_CAM_TITLE, newFont, Brushes.Black, lrPosition + minWidth + TitlePositionX, minHight + 70, drawFormat);
				e.Graphics.DrawString(_dispDateTime, newFont, Brushes.Black, lrPosition + minWidth + DetaPosition, minHight + 10, drawFormat);
				e.Graphics.DrawString(_recorderName, newFont, Brushes.Black, lrPosition + minWidth + DetaPosition, minHight + 40, drawFormat);
				e.Graphics.DrawString(_cameraName, newFont, Brushes.Black, lrPosition + minWidth + DetaPosition, minHight + 70, drawFormat);
				// The outer frame comes first, then three rectangles sharing its top-left corner
				// with heights 30, 60 and 90. Their bottom edges form the header row lines; the
				// labels at y+10, +40 and +70 fall inside those rows.
				e.Graphics.DrawRectangle(p, lrPosition + minWidth, minHight, drawRecWidth, width);
				e.Graphics.DrawRectangle(p, lrPosition + minWidth, minHight, drawRecWidth, TitlePositionX + 10);
				e.Graphics.DrawRectangle(p, lrPosition + minWidth, minHight, drawRecWidth, (TitlePositionX + 10) * 2);
				e.Graphics.DrawRectangle(p, lrPosition + minWidth, minHight, drawRecWidth, (TitlePositionX + 10) * 3);
				// Landscape uses the printable width as the image height (less 110) and the
				// printable height as room for horizontal centering. E.g. width 800, height 1060
				// and a 640x480 image give an image of 920 x 690, a 940-wide frame, lrPosition 60,
				// and the image at x 70+minWidth, y 100.
				e.Graphics.DrawImage(_img, (lrPosition + 10) + minWidth, (TitlePositionX * 5) + minHight, imageWidth, maxParaWidth);
			}
			else
			{
				// 外枠X軸横幅計算
				float imageWidth = width - TitlePositionX;

				// 取得画像の高さを計算 (Y軸)
				float drawRecHight = imageWidth * _img.Size.Height / _img.Size.Width;

				// 印刷物作成  Landscape == portrait
				e.Graphics.DrawString(MainAPResource.PRINT_ETC_DATE_TITLE, newFont, Brushes.Black, minWidth + TitlePositionX, minHight + 10, drawFormat);
				e.Graphics.DrawString(MainAPResource.PRINT_ETC_RECORDER_TITLE, newFont, Brushes.Black, minWidth + TitlePositionX, minHight + 40, drawFormat);
				e.Graphics.DrawString(MainAPResource.PRINT_ETC_CAM_TITLE, newFont, Brushes.Black, minWidth + TitlePositionX, minHight + 70, drawFormat);
				e.Graphics.DrawString(_dispDateTime, newFont, Brushes.Black, minWidth + DetaPosition, minHight + 10, drawFormat);
				e.Graphics.DrawString(_recorderName, newFont, Brushes.Black, minWidth + DetaPosition, minHight + 40, drawFormat);
				e.Graphics.DrawString(_cameraName, newFont, Brushes.Black, minWidth + DetaPosition, minHight + 70, drawFormat);
				// Frame height is the image height plus 110: 100 above the image top and 10 below.
				// E.g. width 780 and a 640x480 image give an image of 760 x 570 and a 680-tall
				// frame.
				e.Graphics.DrawRectangle(p, minWidth, minHight, width, drawRecHight + 110);
				e.Graphics.DrawRectangle(p, minWidth, minHight, width, TitlePositionX + 10);
				e.Graphics.DrawRectangle(p, minWidth, minHight, width, (TitlePositionX + 10) * 2);
				e.Graphics.DrawRectangle(p, minWidth, minHight, width, (TitlePositionX + 10) * 3);
				// The image starts 10 units inside the frame, 100 below its top, below the three
				// 30-high header rows.
				e.Graphics.DrawImage(_img, 10 + minWidth, (TitlePositionX * 5) + minHight, imageWidth, drawRecHight);
			}

			// 解放
			p.Dispose();
			p = null;

		}

		#region POS取引書式出力用
		/// <summary>
		/// POS取引用書式用コンストラクタ
		/// </summary>
		/// <param name="image"></param>
		/// <param name="storeName"></param>
		/// <param name="recorderName"></param>
		/// <param name="cameraName"></param>
		/// <param name="dispDateTime"></param>
		/// <param name="startTime"></param>
		/// <param name="memo"></param>
		/// <param name="transactionData"></param>
		/// <param name="endTime"></param>
		public PrintForm(VideoImage image, string storeName, string recorderName, string cameraName, string dispDateTime, string startTime, string memo, string transactionData, string endTime)
		{
			// Every block is built up front with its copy. With no image, the snapshot and
			// capture-size blocks stay null; a null memo or transaction leaves that block null,
			// and it is skipped when printing. The end-time block is always built, and a null
			// endTime concatenates as empty, leaving only the label.
			APLog.Print("MainAp", APLog.LogLevel.Trace, "PrintForm.PrintForm() for POS" );

			InitializeComponent();
            ChageDesigner();

			// POS
			_isPOS = true;

			// 画像の値取得
			_img = null;

			// ヘッダー処理
			_beforePrintImageTxt =
							"Digital Video Snapshot" + '\n'
			                + "Site:" + storeName + '\n'
							+ "Transaction Start Time:" + startTime + '\n';
			_beforePrintImageTxtCopy = _beforePrintImageTxt;

			if (image != null)
			{
				_snapshotTimeTxt =
								"Recorder Name:" + recorderName + '\n'
								+ "Camera Name:" + cameraName + '\n'
								+ "Snapshot Time:" + dispDateTime + '\n';
				_snapshotTimeTxtCopy = _snapshotTimeTxt;

				_img = image.Image;
				// Reports the source pixel size, e.g. "Capture Size:640x480 pixels", not the
				// printed size.
				_afterPrintImageTxt =
								"Capture Size:" + _img.Width + "x" + _img.Height + " pixels";
				_afterPrintImageTxtCopy = _afterPrintImageTxt;
			}

			if (memo != null)
			{
				_memo
								 = "Note:" + '\n' + memo;

				_memoCopy = _memo;
			}

			if (transactionData != null)
			{
				// The title is set only when transaction data exists, so the title and data are
				// printed together or not at all.
				_transactionTitle
									= "Transaction Record:" + '\n';
				_transactionData = transactionData;
				_transactionTitleCopy = _transactionTitle;
				_transactionDataCopy = _transactionData;
			}

			// 終了時刻設定
			_endTime =
						"Transaction End Time:" + endTime;
			_endTimeCopy = _endTime;

			Thread.CurrentThread.CurrentUICulture = new CultureInfo(RegistryAssistant.Instance.Culture);

			// プレビュー画面のスケール設定(PropertyPageコードで操作すると該当処理が無効になる)
			printPreviewControl.AutoZoom = true;

			// プレビュー画面の設定変更
			if (printPreviewControl.Document.DefaultPageSettings.Landscape)
			{
				this.Size = new Size(LongSide, ShortSide);	   
			}
			else
			{
				this.Size = new Size(ShortSide, LongSide);   
			}
			printDocument.PrintController = new StandardPrintController();
		}

		/// <summary>
		/// 印刷イメージを作成する
		/// </summary>
		/// <param name="e">パラメータ</param>
		/// <param name="minWidth">最小横幅</param>
		/// <param name="minHight">最小高さ</param>
		private void MakePrintImageForPOS(PrintPageEventArgs e, float minWidth, float minHight)
		{
			APLog.Print("MainAp", APLog.LogLevel.Trace, "PrintForm.MakePrintImageForPOS()" );

			// 余白を考慮した範囲計算
			float height;

			float x;
			float y;
			
			// 印刷先の範囲
			Font newFont;
			// Runs once per page and draws the blocks in fixed order: header, snapshot text,
			// image, capture size, memo, transaction, end time. Emptied blocks are skipped, so
			// each page resumes at the first block with text left. Any block that sets
			// HasMorePages ends the page with a return.
			try
			{
				//印刷できる範囲を測定
				float width = e.PageSettings.PrintableArea.Width;
				height = e.PageSettings.PrintableArea.Height - 2;

                // フォントサイズ変更
				newFont = new Font(this.Font.FontFamily, 10, FontStyle.Regular);

				// 印刷物作成
				if (e.PageSettings.Landscape)
				{
					// 印刷X軸計算(次ページを印刷させないようにするため用)
					x = e.PageBounds.Left + 28;

					// 印刷Y軸設定
					y = e.PageBounds.Top + TitlePositionX;

					// 画像前テキストの出力を行う
					OutputPrintAutoAjust(e, newFont, ref _beforePrintImageTxt, ref x, ref y);

					// 画像がnullの場合は表示しない
					if (_img != null)
					{
						// 印刷高さ設定
						var imageHeight = e.MarginBounds.Height * (float)ImageHeightRate;

						//LandscapeがONかOFFで Portrait を使用できる
						float imageWidth = imageHeight * _img.Size.Width / _img.Size.Height;

						// 外枠床面積
						float drawRecWidth = imageWidth + TitlePositionX;

						// センタリング位置
						float lrPosition = (height - drawRecWidth) / 2;

						// 画像前テキストの出力を行う
						OutputPrintAutoAjust(e, newFont, ref _snapshotTimeTxt, ref x, ref y);
						// The snapshot text overflowed this page; the next call starts with its
						// remainder, because the header block is empty by then.
						if (e.HasMorePages)
						{
							return;
						}

						// 余白と画像とでページを跨ぐ場合は改ページを行う
						// また、改ページが発生する場合、今回画像の印刷は行はない
        				if ((y + 40 + imageHeight) > (e.MarginBounds.Bottom - 30))
						{
							// The image plus 20 units before and after must end above Bottom-30,
							// or it moves to the next page. E.g. Bottom 1000 and imageHeight 600:
							// at y 300 it fits (940 <= 970), at y 340 it breaks (980 > 970).
							e.HasMorePages = true;
							return;
						}
						// 画像の印刷が初回のみを印刷対象とする。
						if (_isPrintImage == false)
						{
							// テキスト→余白→画像の順番に出力する
							y = y + 20;
							// In landscape the image height is 2/3 of MarginBounds.Height; e.g. a
							// margin height of 600 gives 400, and a 640x480 picture becomes about
							// 533 wide.
							e.Graphics.DrawImage(_img, e.MarginBounds.Left, y, imageWidth, imageHeight);
							// Keeps the image from being redrawn on later pages, although the fit
							// check above still runs on each call while _img is set.
							_isPrintImage = true;
							e.HasMorePages = false;
							_printPos = 0;
							// テキスト→余白→画像の順番に出力する
							y = y + 20 + imageHeight;
						}

						// 画像後テキストの出力を行う
						if (!string.IsNullOrEmpty(_afterPrintImageTxt))
						{
							// A false HasMorePages means the block finished, and 10 units of
							// spacing are added; otherwise the page ends with the rest saved.
							OutputPrintAutoAjust(e, newFont, ref _afterPrintImageTxt, ref x, ref y);
	
							if (!e.HasMorePages)
							{
								// 印刷が途中で終わる場合余白をセットしない。
								y = y + 10;
							}
							else
							{
								return;
							}
						}
					}

					// メモの出力を行う
					if (!string.IsNullOrEmpty(_memo))
					{
						OutputPrintAutoAjust(e, newFont, ref _memo, ref x, ref y);
						
						if (!e.HasMorePages)
						{
							// 印刷が途中で終わる場合余白をセットしない。
							y = y + 10;
						}
						else
						{
							return;
						}
					}

					// トランザクションの出力を行う
					if (!string.IsNullOrEmpty(_transactionData))
					{
						// POS TITLEの印刷
						OutputPrintAutoAjust(e, newFont, ref _transactionTitle, ref x, ref y);
						
						//ページを跨ぐ場合は改ページを行う
						if (e.HasMorePages)
						{
							return;
						}

                        // アジア圏かどうか判定で印刷フォント変更
						Font transFont;

				        // Only the exact culture string "ja" selects this font; every other
				        // culture uses the 10-point body font.
				        if ( RegistryAssistant.Instance.Culture == "ja" )
						{
							transFont = new Font("MS Gothic",10,FontStyle.Regular);
						}
						else
						{
							transFont = newFont;
						}

						// POS データの印刷
						OutputPrintAutoAjust(e, transFont, ref _transactionData, ref x, ref y);

						if (!e.HasMorePages)
						{
							// 印刷が途中で終わる場合余白をセットしない。
							y = y + 10;
						}
						else
						{
							return;
						}
					}

					// 終了時刻の出力を行う
					OutputPrintAutoAjust(e, newFont, ref _endTime, ref x, ref y);
				}
				else
				{
					// X軸
					x = e.PageBounds.Left + 28;

					// Y軸
					y = e.PageBounds.Top + TitlePositionX;

					// 画像前テキストの出力を行う
					OutputPrintAutoAjust(e, newFont, ref _beforePrintImageTxt, ref x, ref y);
					
					// 画像がnullの場合は印刷しない。
					if (_img != null)
					{
						// 印刷物作成  Landscape == portrait
						float imageWidth = e.MarginBounds.Width;
						// In portrait the image spans the full margin width; e.g. a width of 650
						// with a 640x480 picture gives a height of 487.5.
						float imageHeight = imageWidth * _img.Size.Height / _img.Size.Width;

						// 画像前テキストの出力を行う
						OutputPrintAutoAjust(e, newFont, ref _snapshotTimeTxt, ref x, ref y);
						if (e.HasMorePages)
						{
							return;
						}

						// 余白と画像とでページを跨ぐ場合は改ページを行う
						// また、改ページが発生する場合、今回画像の印刷は行はない
        				if ((y + 40 + imageHeight) > (e.MarginBounds.Bottom - 30))
						{
							// Same fit rule as landscape: 20 units of gap on each side of the
							// image must fit above Bottom-30.
							e.HasMorePages = true;
							return;
						}
						// 画像の印刷は初回のみとする。
						if (_isPrintImage == false)
						{
							// テキスト→余白→画像の順番に出力する
							y = y + 20;
							e.Graphics.DrawImage(_img, e.MarginBounds.Left, y, imageWidth, imageHeight);
							_isPrintImage = true;
							e.HasMorePages = false;
							_printPos = 0;
							// Skips the image and the 20-unit gaps on each side before the
							// capture-size text.
							y = y + 20 + imageHeight;
						}

						// 画像後テキストの出力を行う
						if (!string.IsNullOrEmpty(_afterPrintImageTxt))
						{
							OutputPrintAutoAjust(e, newFont, ref _afterPrintImageTxt, ref x, ref y);

							if (!e.HasMorePages)
							{
								// 印刷が途中で終わる場合余白をセットしない。
								y = y + 10;
							}
							else
							{
								return;
							}
						}
					}

					// メモの出力を行う
					if (!string.IsNullOrEmpty(_memo))
					{
						OutputPrintAutoAjust(e, newFont, ref _memo, ref x, ref y);

						if (!e.HasMorePages)
						{
							// 印刷が途中で終わる場合余白をセットしない。
							y = y + 10;
						}
						else
						{
							return;
						}
					}

					// トランザクションの出力を行う
					if (!string.IsNullOrEmpty(_transactionData))
					{
						// POS TITLEの印刷
						OutputPrintAutoAjust(e, newFont, ref _transactionTitle, ref x, ref y);
						//ページを跨ぐ場合は改ページを行う
						if (e.HasMorePages)
						{
							return;
						}

						// アジア圏かどうか判定で印刷フォント変更
						Font transFont;

				        if ( RegistryAssistant.Instance.Culture == "ja" )
						{
							transFont = new Font("MS Gothic",10.0F,FontStyle.Regular);
						}
						else
						{
							transFont = newFont;
						}

						// POS データの印刷
						// PageUnit = GraphicsUnit.Millimeter;  の場合は Fontが使用不可能
						OutputPrintAutoAjust(e, transFont, ref _transactionData, ref x, ref y);

						if (!e.HasMorePages)
						{
							// 印刷が途中で終わる場合余白をセットしない。
							y = y + 10;
						}
						else
						{
							return;
						}
					}

					// 終了時刻の出力を行う
					OutputPrintAutoAjust(e, newFont, ref _endTime, ref x, ref y);
				}
			}
			finally
			{
				// OS 正常時と異常時共にここに進む

				// 開始時点は 1ページ目
				_printPage += 1;

				// -- ページ番号は常に印刷の最下部センター
				Font font = (Font)this.Font.Clone();

				// Runs on every exit, including early returns, so each page gets a number such as
				// "-3-". The count starts at 1 on the first call of a pass.
				string pagecnt = "-" + _printPage + "-";
				// The midpoint is integer division on the int margin edges; e.g. Left 100 and
				// Right 751 give 425, and a text width of 20 puts the text at x 415. The text's
				// bottom sits on MarginBounds.Bottom.
				float pageX = (e.MarginBounds.Left + e.MarginBounds.Right) / 2 - e.Graphics.MeasureString(pagecnt, font).Width / 2;
				float pageY = e.MarginBounds.Bottom - e.Graphics.MeasureString(pagecnt, font).Height;
				e.Graphics.DrawString(pagecnt, font, Brushes.Black, pageX, pageY);
			}
		}


		/// <summary>
		/// 印刷内容が全体含めて改ページで出力されるように制御を行う。
		/// </summary>
		/// <param name="e">パラメータ</param>
		/// <param name="Font">フォント</param>
		/// <param name="printTxt">印刷テキスト</param>
		/// <param name="x">画像横サイズX軸</param>
		/// <param name="y">画像横サイズY軸</param>
		private void OutputPrintAutoAjust(PrintPageEventArgs e, Font Font, ref string printTxt, ref float x, ref float y)
		{
			// Draws as many wrapped lines of printTxt as fit, starting at x,y, and advances y by
			// each line's height. It then removes the drawn prefix from printTxt and sets
			// HasMorePages to true only if text remains.
			APLog.Print("MainAp", APLog.LogLevel.Trace, "PrintForm.OutputPrintAutoAjust()" );

			// この行の最大値である y + hight が次の境界をこえていたら改ページ判定にしているかチェック
			float oneLineHeight = e.MarginBounds.Bottom - 30 + Font.Height; //次のページに印刷させないための調整

			//印刷文字列がない場合は、ここで終了
			if ( string.IsNullOrEmpty( printTxt ) )
			{
				return;
			}

			int number = 0;
			// Reset on each call, so scanning always starts at index 0 of the remaining text and
			// the normalization below always runs. number and _printPos advance together and stay
			// equal.
			_printPos = 0;

			if (_printPos == 0)
			{
				// "\r\n"を"\n"に変換
				printTxt = printTxt.Replace("\r\n", "\n");
				// "\r"を"\n"に変換
				printTxt = printTxt.Replace("\r", "\n");

			}
			// CRLF, then lone CR, become LF, so "a\r\nb" becomes "a\nb" and each break counts
			// once.
			Font getFont = Font;

			while (oneLineHeight > (y + getFont.Height) && _printPos < printTxt.Length)
			{
				string printData = "";

				// 文字列の文字数が最大表示行より大きいかどうかで判断
				while ((_printPos < printTxt.Length) && printTxt[number] != '\n')
				{
					// Characters are added one at a time until a newline or until the measured
					// width exceeds the room between x and the right margin.
					printData += printTxt[number];

					// The wrap width runs from x to the right margin.
					if ( e.Graphics.MeasureString( printData, getFont ).Width > (e.MarginBounds.Right - x))
					{
						// The character that overflowed is taken back and not counted, so it
						// starts the next line; e.g. x 28 and a right margin of 750 allow 722
						// units.
						printData = printData.Substring(0, printData.Length - 1);
						break;
					}
					else
					{
						_printPos++;
					}
					// 文字数を制御する
					number++;
				}

				e.Graphics.DrawString(printData, getFont, Brushes.Black, x, y);
				// Line height is truncated to an int before advancing y.
				y += (int)getFont.GetHeight(e.Graphics);

				// 改行
				if ((_printPos < printTxt.Length) && (printTxt[number] == '\n'))
				{
					// The newline itself is consumed without output; two consecutive newlines
					// therefore produce one blank line.
					_printPos++;
					if (_printPos > printTxt.Length)
					{
						break;
					}
					// 文字カウント
					number++; 
				}
			}

			// すべてのテキストを印刷した場合は次ページに遷移させない。
			if (_printPos >= printTxt.Length)
			{
				// Afterwards the first number characters are removed from the ref string, leaving
				// "" when everything was drawn, so callers' IsNullOrEmpty checks skip the block on
				// later pages.
				e.HasMorePages = false;
			}
			else
			{
				e.HasMorePages = true;
			}

			// 印刷済みの文字列を改ページ後にも印刷しないように削除を行う
			printTxt = printTxt.Remove(0, number);
		}
		#endregion
		#region 以下、自動生成コード
		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintForm));
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.panel1 = new System.Windows.Forms.Panel();
			this.printBtn = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.printPreviewControl = new System.Windows.Forms.PrintPreviewControl();
			System.Drawing.Printing.PrintDocument previewDocument = new System.Drawing.Printing.PrintDocument();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// previewDocument
			// 
			previewDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.previewDocument_PrintPage);
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printDocument;
			// 
			// printDocument
			// 
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
			this.panel1.Controls.Add(this.printBtn);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// printBtn
			// 
			this.printBtn.BackColor = System.Drawing.SystemColors.Control;
			this.printBtn.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.printBtn, "printBtn");
			this.printBtn.Name = "printBtn";
			this.printBtn.UseVisualStyleBackColor = false;
			this.printBtn.Click += new System.EventHandler(this.printBtn_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.printPreviewControl);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// printPreviewControl
			// 
			resources.ApplyResources(this.printPreviewControl, "printPreviewControl");
			this.printPreviewControl.AutoZoom = false;
			this.printPreviewControl.Document = previewDocument;
			this.printPreviewControl.Name = "printPreviewControl";
			this.printPreviewControl.Zoom = 0.2780153977758768D;
			// 
			// PrintForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.Name = "PrintForm";
			this.ShowInTaskbar = false;
			this.Shown += new System.EventHandler(this.PrintForm_Shown);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void ChageDesigner()
		{
		}

		#endregion
		#endregion
	}
}
