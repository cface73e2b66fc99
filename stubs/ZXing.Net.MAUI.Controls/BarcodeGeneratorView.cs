// Stand-in for the package ZXing.Net.Maui.Controls, which is not served here: only what
// MembershipView.xaml uses. It encodes Value as a QR code with the ZXing.Net package and draws its modules.
using ZXing.Common;
using ZXing.QrCode;

namespace ZXing.Net.Maui
{
    /// <summary>
    /// Only QrCode, unlike the package's enum of many formats.
    /// </summary>
    public enum BarcodeFormat { QrCode }
}

namespace ZXing.Net.Maui.Controls
{
    public class BarcodeGeneratorView : GraphicsView, IDrawable
    {
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(string),
            typeof(BarcodeGeneratorView), propertyChanged: (view, _, _) => ((BarcodeGeneratorView)view).Invalidate());

        public BarcodeGeneratorView() => Drawable = this;

        public string? Value
        {
            get => (string?)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }
        /// <summary>
        /// Ignored: Draw always encodes a QR code, unlike ZXing.Net.Maui, whose view draws the
        /// chosen Format.
        /// </summary>
        public BarcodeFormat Format { get; set; }
        public Color ForegroundColor { get; set; } = Colors.Black;
        public int BarcodeMargin { get; set; }

        public void Draw(ICanvas canvas, RectF rect)
        {
            if (string.IsNullOrEmpty(Value))
                return;
            var hints = new Dictionary<EncodeHintType, object> { [EncodeHintType.MARGIN] = BarcodeMargin };
            BitMatrix modules = new QRCodeWriter().encode(Value, ZXing.BarcodeFormat.QR_CODE, 0, 0, hints);
            float size = Math.Min(rect.Width, rect.Height) / modules.Width;
            canvas.FillColor = ForegroundColor;
            for (int y = 0; y < modules.Height; y++)
                for (int x = 0; x < modules.Width; x++)
                    if (modules[x, y])
                        canvas.FillRectangle(rect.X + x * size, rect.Y + y * size, size, size);
        }
    }
}
