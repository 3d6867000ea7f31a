/*
 * Integer fixed-point helpers for compositing 8-bit color channels. They cover alpha scaling,
 * weighted mixes of packed 32-bit colors, separable blend functions on single 0..255 channels, and
 * the luminosity and saturation operators that act on whole RGB triples. Shifts by 8 stand in for
 * division by 256, and the RGB operators scale in 16.16 fixed point. HardLight and Screen build on
 * Multiply. ApplyLuminosity and ApplySaturationAndLuminosity pass through SetLuminosity and then
 * SetSaturation. The class holds no state.
 */
using System;

namespace Mivoza.Pdf.Render.NetCore
{
	internal class BlendMath
	{
		public BlendMath()
		{
		} // BlendMath()

		/// <summary>
		/// Worked values: 255 gives 256, 128 gives 129, 127 stays 127.
		/// </summary>
		internal static int ScaleAlpha(int value)
		{
			// Approximates value*256/255 with a shift instead of a division.
			return (value + (value >> 7));
		} // ScaleAlpha(int)

		/// <summary>
		/// Worked value: 255 and 255 give 254, one less than the exact /255 product that Multiply
		/// returns.
		/// </summary>
		internal static int MultiplyFast(int a, int b)
		{
			// c = ab/256
			return ((a * b) >> 8);
		} // MultiplyFast(int, int)

		internal static int Mix(int a, int weightA, int b, int weightB)
		{
			// Each term is shifted on its own, so weights run on a 0..256 scale: a=200, b=100,
			// both weights 128 give 100+50=150.
			return ((a * weightA) >> 8) + ((b * weightB) >> 8);
		} // Mix(int, int, int, int)

		internal static int MixArgb(int colorA, int weightA, int colorB, int weightB)
		{
			// Seperable (component-wise) color operators. 
			byte byte3 = (byte)(((((colorA >> 24) & 0xFF) * weightA) >> 8) + ((((colorB >> 24) & 0xFF) * weightB) >> 8));
			// Each channel is extracted, weighted and summed on its own. The byte cast keeps only
			// the low 8 bits, so a channel sum above 255 wraps around.
			byte byte2 = (byte)(((((colorA >> 16) & 0xFF) * weightA) >> 8) + ((((colorB >> 16) & 0xFF) * weightB) >> 8));
			byte byte1 = (byte)(((((colorA >> 8) & 0xFF) * weightA) >> 8) + ((((colorB >> 8) & 0xFF) * weightB) >> 8));
			byte byte0 = (byte)((((colorA & 0xFF) * weightA) >> 8) + (((colorB & 0xFF) * weightB) >> 8));

			// Channels are repacked in their original byte positions; an alpha byte of 128 or more
			// makes the int negative.
			return (byte3 << 24) + (byte2 << 16) + (byte1 << 8) + byte0;
		} // MixArgb(int, int, int, int)

		internal static int MixArgbComponents(int colorA, int weightA, int colorB, int weightB)
		{
			// Seperable (component-wise) color operators.
			byte byte3 = (byte)(((((colorA >> 24) & 0xFF) * weightA) >> 8) + ((((colorB >> 24) & 0xFF) * weightB) >> 8));
			// The arithmetic is the same as in MixArgb, channel for channel.
			byte byte2 = (byte)(((((colorA >> 16) & 0xFF) * weightA) >> 8) + ((((colorB >> 16) & 0xFF) * weightB) >> 8));
			byte byte1 = (byte)(((((colorA >> 8) & 0xFF) * weightA) >> 8) + ((((colorB >> 8) & 0xFF) * weightB) >> 8));
			byte byte0 = (byte)((((colorA & 0xFF) * weightA) >> 8) + (((colorB & 0xFF) * weightB) >> 8));

			return (byte3 << 24) + (byte2 << 16) + (byte1 << 8) + byte0;
		} // MixArgbComponents(int, int, int, int)

		/// <summary>
		/// Worked value: source 200, backdrop 100, alpha 128 gives (12800+25600)&gt;&gt;8 = 150.
		/// </summary>
		internal static int Interpolate(int source, int backdrop, int alpha)
		{
			// c = b + (s-b)a/256
			return (((source - backdrop) * alpha + (backdrop << 8)) >> 8);
		} // Interpolate(int, int, int)

		internal static int Multiply(int a, int b)
		{
			// q = ab/255
			int product = a * b + 0x80; // adding 0.5 for rounding.
			// Adding the high byte and then shifting by 8 gives a rounded division by 255: 255*255
			// becomes 65153, then 65407, then 255; 128*128 gives 64.
			product = product + (product >> 8);
			return product >> 8;
		} // Multiply(int, int)

		internal static int Screen(int a, int b)
		{
			// c = a + b(1-a):
			return a + b - Multiply(a, b);
		} // Screen(int, int)

		internal static int HardLight(int backdrop, int source)
		{
			// Above 0x7F the doubled source less 255 is passed to Screen, so the result stays in
			// 0..255.
			int doubled = source << 1;
			// Worked value: source 200 doubles to 400, and Screen then gets 145.
			if (source <= 0x7F)
				return Multiply(backdrop, doubled);

			return Screen(backdrop, doubled - 0xFF);
		} // HardLight(int, int)

		internal static int ColorDodge(int backdrop, int source)
		{
			// c = b/(1-s)
			source = (0xFF - source);

			// After the inversion, the division below is reached only when 0 < backdrop < source.
			// That keeps its divisor non-zero and its result below 255.
			if (backdrop == 0)
				return 0;
			else if (backdrop >= source)
				return (0xFF);

			// This rounds 255*b/(255-s). Backdrop 50 with source 155 gives (25500+100)/200 = 128.
			return ((510 * backdrop + source) / (source << 1));
		} // ColorDodge(int, int)
		
		internal static int ColorBurn(int backdrop, int source)
		{
			// c = 1-(1-b)/s
			backdrop = (0xFF - backdrop);

			// If the source is 0 and the inverted backdrop is positive, the next test returns 0,
			// so the division never gets a zero divisor. Backdrop 205 with source 100 gives
			// 255-128 = 127.
			if (backdrop == 0)
				return (0xFF);
			else if (backdrop >= source)
				return 0;

			return 0xFF - ((510 * backdrop + source)/(source << 1));
		} // ColorBurn(int, int)

		internal static int SoftLight(int backdrop, int source)
		{
			// Sources below 0x80 darken the backdrop by (255-2s)*b*(255-b)/255². Backdrop 128 with
			// source 0 gives 128-64 = 64.
			if (source < 0x80)
			{
				int darken = 0xFF - (source << 1);
				darken = Multiply(darken, backdrop);
				darken = Multiply(darken, 0xFF - backdrop);

				return backdrop - darken;
			}

			int lighten;
			// Below 0x40, a quarter of full scale, the lighten target is the polynomial
			// ((16b-12)b+4)b in unit terms, each product rescaled by Multiply. Above it, the
			// target is sqrt(255b), so 64 gives 127.
			if (backdrop < 0x40)
			{
				lighten = (backdrop << 4) - 12 * 0xFF;
				lighten = Multiply(lighten, backdrop);
				lighten = lighten + 4 * 0xFF;
				lighten = Multiply(lighten, backdrop);
			} // if (backdrop < 0x40)
			else
				lighten = (int)(Math.Sqrt(0xFF * backdrop));

			// Worked value: source 255, backdrop 64, target 127 gives 64+63 = 127.
			return backdrop + Multiply((source << 1) - 0xFF, lighten - backdrop);
		} // SoftLight(int, int)

		internal static void ApplyLuminosity(int sourceRed, int sourceGreen, int sourceBlue, int red, int green, int blue, out int outRed, out int outGreen, out int outBlue)
		{
			int newRed;
			int newGreen;
			int newBlue;

			// The argument order keeps the hue and saturation of (red, green, blue) and takes the
			// luminosity from the source color.
			SetLuminosity(red, green, blue, sourceRed, sourceGreen, sourceBlue,
				out newRed, out newGreen, out newBlue);

			outRed = newRed;
			outGreen = newGreen;
			outBlue = newBlue;
		} // ApplyLuminosity(int, int, int, int, int, int, out int, out int, out int)

		internal static void ApplySaturationAndLuminosity(int sourceRed, int sourceGreen, int sourceBlue, int red, int green, int blue, out int outRed, out int outGreen, out int outBlue)
		{
			int newRed;
			int newGreen;
			int newBlue;

			SetLuminosity(red, green, blue, sourceRed, sourceGreen, sourceBlue,
				out newRed, out newGreen, out newBlue);

			// SetSaturation scales about its input's own luminosity. The result keeps the source's
			// luminosity from the first step and also takes the source's saturation.
			SetSaturation(newRed, newGreen, newBlue, sourceRed, sourceGreen, sourceBlue,
				out outRed, out outGreen, out outBlue);
		} // ApplySaturationAndLuminosity(int, int, int, int, int, int, out int, out int, out int)

		internal static void SetLuminosity(int red, int green, int blue, int lumRed, int lumGreen, int lumBlue, out int outRed, out int outGreen, out int outBlue)
		{
			// Weights 77, 151 and 28 sum to 256. Delta is the rounded luminosity difference and is
			// added equally to every channel.
			int delta = ((((lumRed - red) * 77) + ((lumGreen - green) * 151) + ((lumBlue - blue) * 28) + 0x80) >> 8);
			int newRed = red + delta;
			int newGreen = green + delta;
			int newBlue = blue + delta;

			// Inputs of 0..255 put each channel in -255..510. In that range, bit 0x100 is set
			// exactly when a channel falls outside 0..255.
			if (((newRed | newGreen | newBlue) & 0x100) != 0)
			{
				int luminosity = ((((lumRed) * 77) + ((lumGreen) * 151) + ((lumBlue) * 28) + 0x80) >> 8);
				int scale;
				if (delta > 0)
				{
					int max = Math.Max(newRed, Math.Max(newGreen, newBlue));
					// A positive delta can only overshoot high. The channels are compressed toward
					// the luminosity until the maximum lands on 255: with luminosity 200, 300
					// becomes 255.
					scale = (((0xFF - luminosity) << 16) / (max - luminosity));
				} // if (delta > 0)
				else
				{
					int min = Math.Min(newRed, Math.Min(newGreen, newBlue));
					// A negative delta can only undershoot, so the minimum maps to 0. Luminosity
					// minus min is positive here because min < 0.
					scale = ((luminosity << 16) / (luminosity - min));
				}

				newRed = luminosity + (((newRed - luminosity) * scale + 0x8000) >> 16);
				newGreen = luminosity + (((newGreen - luminosity) * scale + 0x8000) >> 16);
				newBlue = luminosity + (((newBlue - luminosity) * scale + 0x8000) >> 16);
			}

			outRed = newRed;
			outGreen = newGreen;
			outBlue = newBlue;

		} // SetLuminosity(int, int, int, int, int, int, out int, out int, out int)

		internal static void SetSaturation(int red, int green, int blue, int satRed, int satGreen, int satBlue, out int outRed, out int outGreen, out int outBlue)
		{
			int min = Math.Min(red, Math.Min(green, blue));
			int max = Math.Max(red, Math.Max(green, blue));
			// When all three channels are equal, any one of them is the gray value. The scale
			// division below would otherwise divide by zero.
			if (min == max)
			{
				outRed = green;
				outGreen = green;
				outBlue = green;
				return;
			}
			int satMin = Math.Min(satRed, Math.Min(satGreen, satBlue));
			int luminosity;
			// Scale is the ratio, in 16.16, of the source's channel spread to this color's spread.
			int scale = ((Math.Max(satRed, Math.Max(satGreen, satBlue)) - satMin) << 16) / (max - min);

			luminosity = (red * 77 + green * 151 + blue * 28 + 0x80) >> 8;
			int newRed = luminosity + (((red - luminosity) * scale + 0x8000) >> 16);
			int newGreen = luminosity + (((green - luminosity) * scale + 0x8000) >> 16);
			int newBlue = luminosity + (((blue - luminosity) * scale + 0x8000) >> 16);

			if (((newRed | newGreen | newBlue) & 0x100) != 0)
			{
				int low = Math.Min(newRed, Math.Min(newGreen, newBlue));
				int high = Math.Max(newRed, Math.Max(newGreen, newBlue));
				int scaleLow;
				int scaleHigh;
				// Each side gets the largest scale that keeps its extreme inside 0..255. Taking
				// the smaller one fits both ends while keeping the luminosity.
				if (low < 0)
					scaleLow = (luminosity << 16) / (luminosity - low);
				else
					scaleLow = 0x10000;

				if (high > 0xFF)
					scaleHigh = ((0xFF - luminosity) << 16) / (high - luminosity);
				else
					scaleHigh = 0x10000;

				scale = Math.Min(scaleLow, scaleHigh);
				newRed = luminosity + (((newRed - luminosity) * scale + 0x8000) >> 16);
				newGreen = luminosity + (((newGreen - luminosity) * scale + 0x8000) >> 16);
				newBlue = luminosity + (((newBlue - luminosity) * scale + 0x8000) >> 16);
			}

			outRed = newRed;
			outGreen = newGreen;
			outBlue = newBlue;

		} // SetSaturation(int, int, int, int, int, int, out int, out int, out int)
	} // class BlendMath
} // namespace Mivoza.Pdf.Render.NetCore
