/* Stand-in for msimg32.dll's GradientFill on this machine, built into libmsimg32.so beside the
 * program. Under Mono the hdc that Graphics.GetHdc() hands out is libgdiplus' own graphics, busy
 * until ReleaseHdc, so each rectangle is filled through a second graphics made from it, with a
 * two-colour linear gradient: left to right for mode 0, top to bottom for mode 1. */
#include <stdint.h>

typedef struct { int32_t x, y; uint16_t Red, Green, Blue, Alpha; } TRIVERTEX;
typedef struct { uint32_t UpperLeft, LowerRight; } GRADIENT_RECT;
typedef struct { int X, Y; } GpPoint;

int GdipCreateFromHDC(void *hdc, void **graphics);
int GdipCreateLineBrushI(const GpPoint *point1, const GpPoint *point2, uint32_t color1,
	uint32_t color2, int wrapMode, void **lineGradient);
int GdipFillRectangleI(void *graphics, void *brush, int x, int y, int width, int height);
int GdipDeleteBrush(void *brush);
int GdipDeleteGraphics(void *graphics);

#define WRAP_MODE_TILE_FLIP_XY 3

static uint32_t argb(const TRIVERTEX *v)
{
	return 0xff000000u | (uint32_t)(v->Red >> 8) << 16 | (uint32_t)(v->Green >> 8) << 8 | v->Blue >> 8;
}

int GradientFill(void *hdc, const TRIVERTEX *vertices, uint32_t vertexCount /* unused */,
	const GRADIENT_RECT *rects, uint32_t rectCount, uint32_t mode)
{
	void *graphics = 0;
	int ok = mode <= 1 && GdipCreateFromHDC(hdc, &graphics) == 0;
	for (uint32_t i = 0; ok && i < rectCount; i++) {
		const TRIVERTEX *a = &vertices[rects[i].UpperLeft], *b = &vertices[rects[i].LowerRight];
		GpPoint from = { a->x, a->y }, to = { mode ? a->x : b->x, mode ? b->y : a->y };
		void *brush = 0;
		ok = GdipCreateLineBrushI(&from, &to, argb(a), argb(b), WRAP_MODE_TILE_FLIP_XY, &brush) == 0
			&& GdipFillRectangleI(graphics, brush, a->x, a->y, b->x - a->x, b->y - a->y) == 0;
		if (brush)
			GdipDeleteBrush(brush);
	}
	if (graphics)
		GdipDeleteGraphics(graphics);
	return ok;
}
