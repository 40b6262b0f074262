/*
 * Sustituto de las funciones de user32.dll e Imm32.dll de Windows que llaman
 * eRGenComponents.ScannerListener y eRGenComponents.Clases.KeyboardLayout, para Mono en Linux
 * (el archivo eRGenComponents.dll.config lleva allí esos nombres de biblioteca).
 * - GetForegroundWindow: la ventana con el foco del teclado en el servidor X (DISPLAY) o, si el
 *   foco sigue al puntero (PointerRoot, o sin gestor de ventanas), la ventana bajo el puntero.
 * - GetWindowThreadProcessId: el proceso cliente del servidor X que creó la ventana, que da la
 *   extensión X-Resource (QueryClientIds con la máscara de PID).
 * - GetKeyboardLayout: el identificador de idioma (LANGID) del entorno (LC_ALL, LC_CTYPE o LANG)
 *   en las dos palabras, como en un teclado sin IME.
 * - ToUnicode: el carácter que escribe una tecla virtual en la distribución del teclado del servidor
 *   X, con Mayúsculas, Bloq Mayús, Ctrl y Alt Gr (Ctrl+Alt) del estado dado; las teclas OEM, como
 *   en la distribución de EE. UU.
 * - Imm32: este sistema no tiene editor de métodos de entrada (IME), así que, como Windows en ese
 *   caso, no hay contexto de entrada ni listas de conversión.
 */
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <unistd.h>
#include <X11/Xlibint.h>
#include <X11/Xutil.h>
#include <X11/XKBlib.h>

/* Petición QueryClientIds de la extensión X-Resource (versión 1.2). */
#define X_ResQueryClientIds 4
#define XRES_CLIENT_ID_PID_MASK 2
typedef struct {
    CARD8 reqType;
    CARD8 resReqType;
    CARD16 length;
    CARD32 numSpecs;
} xResQueryClientIdsReq;
#define sz_xResQueryClientIdsReq 8

static Display *g_display;

/* Conexión propia con el servidor X, abierta la primera vez. */
static Display *Pantalla(void)
{
    if (g_display == NULL)
        g_display = XOpenDisplay(NULL);
    return g_display;
}

void *GetForegroundWindow(void)
{
    Display *dpy = Pantalla();
    Window ventana = None;
    int revertir;

    if (dpy == NULL)
        return NULL;
    XGetInputFocus(dpy, &ventana, &revertir);
    /* Con el foco en PointerRoot (o sin foco, como cuando no hay gestor de ventanas) el teclado
       va a la ventana que está bajo el puntero. */
    if (ventana == None || ventana == PointerRoot) {
        Window raiz, hija = None;
        int xr, yr, xv, yv;
        unsigned int botones;
        XQueryPointer(dpy, DefaultRootWindow(dpy), &raiz, &hija, &xr, &yr, &xv, &yv, &botones);
        ventana = hija;
    }
    if (ventana == None)
        return NULL;
    return (void *)(uintptr_t)ventana;
}

/* PID del cliente X dueño de la ventana (0 si el servidor no lo sabe). */
static int PidDeVentana(Display *dpy, Window ventana)
{
    int opcode, evento, error;
    xResQueryClientIdsReq *req;
    xGenericReply rep;
    CARD32 *espec, *datos, *p, *fin;
    long largo;
    int pid = 0;
    CARD32 i;

    if (!XQueryExtension(dpy, "X-Resource", &opcode, &evento, &error))
        return 0;

    LockDisplay(dpy);
    GetReqExtra(ResQueryClientIds, 8, req);
    req->reqType = opcode;
    req->resReqType = X_ResQueryClientIds;
    req->numSpecs = 1;
    espec = (CARD32 *)(req + 1);
    espec[0] = (CARD32)ventana;
    espec[1] = XRES_CLIENT_ID_PID_MASK;
    if (!_XReply(dpy, (xReply *)&rep, 0, xFalse)) {
        UnlockDisplay(dpy);
        SyncHandle();
        return 0;
    }
    largo = (long)rep.length * 4;
    datos = largo > 0 ? malloc(largo) : NULL;
    if (datos != NULL) {
        _XRead(dpy, (char *)datos, largo);
        /* Cada identificador: cliente, máscara, longitud en bytes y el valor. */
        p = datos;
        fin = datos + largo / 4;
        for (i = 0; i < rep.data00 && p + 3 <= fin; i++) {
            CARD32 mascara = p[1], bytes = p[2];
            if (mascara == XRES_CLIENT_ID_PID_MASK && bytes >= 4 && p + 4 <= fin)
                pid = (int)p[3];
            p += 3 + bytes / 4;
        }
        free(datos);
    } else if (largo > 0) {
        _XEatData(dpy, largo);
    }
    UnlockDisplay(dpy);
    SyncHandle();
    return pid;
}

unsigned int GetWindowThreadProcessId(void *hWnd, int *lpdwProcessId)
{
    Display *dpy = Pantalla();
    int pid = 0;

    if (dpy != NULL && hWnd != NULL)
        pid = PidDeVentana(dpy, (Window)(uintptr_t)hWnd);
    /* Sin ventana, o sin proceso conocido, la llamada falla: devuelve 0 y no toca lpdwProcessId. */
    if (pid == 0)
        return 0;
    if (lpdwProcessId != NULL)
        *lpdwProcessId = pid;
    /* En Linux el hilo principal de un proceso tiene el número del proceso. */
    return (unsigned int)pid;
}

void *GetKeyboardLayout(unsigned int idThread)
{
    static const struct { const char *idioma; unsigned short langid; } tabla[] = {
        { "es", 0x0C0A }, { "ca", 0x0403 }, { "eu", 0x042D }, { "gl", 0x0456 }, { "en", 0x0409 },
        { "fr", 0x040C }, { "de", 0x0407 }, { "it", 0x0410 }, { "pt", 0x0816 }
    };
    const char *entorno = getenv("LC_ALL");
    unsigned short langid = 0x0409;
    size_t i;

    (void)idThread;
    if (entorno == NULL || *entorno == '\0') entorno = getenv("LC_CTYPE");
    if (entorno == NULL || *entorno == '\0') entorno = getenv("LANG");
    if (entorno != NULL) {
        for (i = 0; i < sizeof(tabla) / sizeof(tabla[0]); i++) {
            if (strncmp(entorno, tabla[i].idioma, 2) == 0) {
                langid = tabla[i].langid;
                break;
            }
        }
    }
    return (void *)(uintptr_t)(((uintptr_t)langid << 16) | langid);
}

int ToUnicode(unsigned int wVirtKey, unsigned int wScanCode, const unsigned char *lpKeyState,
              unsigned short *pwszBuff, int cchBuff, unsigned int wFlags)
{
    /* Símbolo X de las teclas OEM 0xBA-0xC0 y 0xDB-0xDE. */
    static const char oem1[] = ";+,-./`", oem4[] = "[\\]'";
    Display *dpy = Pantalla();
    int mayus = (lpKeyState[0x10] & 0x80) != 0, ctrl = (lpKeyState[0x11] & 0x80) != 0;
    int altgr = ctrl && (lpKeyState[0x12] & 0x80) != 0;
    KeySym base = NoSymbol, sim, minus, mayor;
    KeyCode tecla;
    unsigned int c;

    (void)wScanCode; (void)wFlags;
    if (cchBuff < 1)
        return 0;
    if (wVirtKey == 0x08 || wVirtKey == 0x09 || wVirtKey == 0x0D || wVirtKey == 0x1B) {
        pwszBuff[0] = (unsigned short)wVirtKey;
        return 1;
    }
    /* Teclado numérico: VK_NUMPAD0-9 y luego *, +, separador, -, decimal y /. */
    if (wVirtKey >= 0x60 && wVirtKey <= 0x6F) {
        pwszBuff[0] = (unsigned short)(wVirtKey <= 0x69 ? '0' + wVirtKey - 0x60 : "*+,-./"[wVirtKey - 0x6A]);
        return 1;
    }
    if (wVirtKey == 0x20 || (wVirtKey >= 0x30 && wVirtKey <= 0x39))
        base = wVirtKey;
    else if (wVirtKey >= 0x41 && wVirtKey <= 0x5A)
        base = wVirtKey + 0x20;
    else if (wVirtKey >= 0xBA && wVirtKey <= 0xC0)
        base = (unsigned char)oem1[wVirtKey - 0xBA];
    else if (wVirtKey >= 0xDB && wVirtKey <= 0xDE)
        base = (unsigned char)oem4[wVirtKey - 0xDB];
    if (base == NoSymbol || dpy == NULL || (tecla = XKeysymToKeycode(dpy, base)) == 0)
        return 0;
    sim = XkbKeycodeToKeysym(dpy, tecla, 0, altgr ? 2 : (mayus ? 1 : 0));
    /* Bloq Mayús invierte las letras. */
    XConvertCase(sim, &minus, &mayor);
    if ((lpKeyState[0x14] & 0x01) && minus != mayor)
        sim = (sim == minus) ? mayor : minus;
    /* Latin-1 tal cual; el resto de Unicode, con 0x01000000 delante. */
    if ((sim >= 0x20 && sim <= 0x7E) || (sim >= 0xA0 && sim <= 0xFF))
        c = (unsigned int)sim;
    else if (sim >= 0x01000100 && sim <= 0x0100FFFF)
        c = (unsigned int)(sim - 0x01000000);
    else
        return 0;
    /* Ctrl sin Alt con una letra da su carácter de control. */
    if (ctrl && !altgr && minus != mayor && c < 0x80)
        c &= 0x1F;
    pwszBuff[0] = (unsigned short)c;
    return 1;
}

void *ImmGetContext(void *hWnd)
{
    (void)hWnd;
    return NULL;
}

int ImmGetConversionList(void *hKL, void *hIMC, const char *lpSrc, void *lpDst, int dwBufLen, int uFlag)
{
    (void)hKL; (void)hIMC; (void)lpSrc; (void)lpDst; (void)dwBufLen; (void)uFlag;
    return 0;
}

int ImmReleaseContext(void *hWnd, void *hIMC)
{
    (void)hWnd; (void)hIMC;
    return 1;
}
