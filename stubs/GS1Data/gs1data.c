/*
 * Sustituto de la biblioteca nativa GS1Data.dll, que no está disponible fuera de Windows.
 * Lleva las 7 funciones que llama valsaVia.LecturaQR: GS1_Decode lee una cadena de elementos GS1
 * (la de un DataMatrix de un envase: separador de grupo 0x1D tras los campos de longitud variable,
 * con o sin identificador de simbología "]d2", o en forma legible "(01)...(17)...") y las demás
 * devuelven los campos de la última lectura. Interpreta los AI 01 (GTIN), 17 (caducidad),
 * 10 (lote) y 21 (número de serie), y salta los demás AI de longitud conocida.
 * Cada función de texto devuelve una copia en memoria dinámica, que libera el marshalling de Mono.
 */
#include <stdlib.h>
#include <string.h>
#include <ctype.h>

#define GS 0x1D
#define MAX_CAMPO 64

static char g_lista[512], g_cn[16], g_ean13[16], g_caducidad[8], g_lote[MAX_CAMPO], g_nserie[MAX_CAMPO];

/* Longitud fija de los datos de un AI (0 si es variable, -1 si no se conoce) y longitud del AI. */
static int longitud_ai(const char *p, int *largo_ai)
{
    static const struct { const char *ai; int fija; } tabla[] = {
        { "00", 18 }, { "01", 14 }, { "02", 14 }, { "10", 0 }, { "11", 6 }, { "12", 6 }, { "13", 6 },
        { "15", 6 }, { "16", 6 }, { "17", 6 }, { "20", 2 }, { "21", 0 }, { "22", 0 }, { "30", 0 },
        { "240", 0 }, { "241", 0 }, { "250", 0 }, { "710", 0 }, { "711", 0 }, { "712", 0 },
        { "713", 0 }, { "714", 0 }
    };
    size_t i;
    for (i = 0; i < sizeof(tabla) / sizeof(tabla[0]); i++) {
        size_t n = strlen(tabla[i].ai);
        if (strncmp(p, tabla[i].ai, n) == 0) {
            *largo_ai = (int)n;
            return tabla[i].fija;
        }
    }
    return -1;
}

static int digitos(const char *s, int n)
{
    int i;
    for (i = 0; i < n; i++)
        if (!isdigit((unsigned char)s[i])) return 0;
    return 1;
}

static char *copia(const char *s)
{
    char *r = malloc(strlen(s) + 1);
    if (r) strcpy(r, s);
    return r;
}

/* Guarda un campo y lo añade a la lista legible "(AI)valor". */
static void guardar(const char *ai, const char *valor, int n)
{
    char campo[MAX_CAMPO];
    if (n >= MAX_CAMPO) n = MAX_CAMPO - 1;
    memcpy(campo, valor, n);
    campo[n] = 0;
    if (strlen(g_lista) + strlen(ai) + n + 3 < sizeof(g_lista)) {
        strcat(g_lista, "(");
        strcat(g_lista, ai);
        strcat(g_lista, ")");
        strcat(g_lista, campo);
    }
    if (strcmp(ai, "01") == 0) {
        /* Un GTIN-14 que empieza por 0 es un EAN-13; los españoles 847000 llevan el código
           nacional de 6 cifras (el de Articu) antes del dígito de control del EAN-13. */
        if (campo[0] == '0') {
            strcpy(g_ean13, campo + 1);
            if (strncmp(g_ean13, "847000", 6) == 0) { strncpy(g_cn, g_ean13 + 6, 6); g_cn[6] = 0; }
        }
    } else if (strcmp(ai, "17") == 0) {
        /* AAMMDD pasa a MM/AA */
        g_caducidad[0] = campo[2]; g_caducidad[1] = campo[3]; g_caducidad[2] = '/';
        g_caducidad[3] = campo[0]; g_caducidad[4] = campo[1]; g_caducidad[5] = 0;
    } else if (strcmp(ai, "10") == 0) {
        strcpy(g_lote, campo);
    } else if (strcmp(ai, "21") == 0) {
        strcpy(g_nserie, campo);
    }
}

/* Devuelve 1 si la cadena se ha leído entera y tiene GTIN; 0 en otro caso. */
int GS1_Decode(const char *gs1)
{
    const char *p;
    g_lista[0] = g_cn[0] = g_ean13[0] = g_caducidad[0] = g_lote[0] = g_nserie[0] = 0;
    if (gs1 == NULL) return 0;
    p = gs1;
    if (p[0] == ']' && p[1] != 0 && p[2] != 0) p += 3;        /* identificador de simbología */

    while (*p) {
        char ai[4];
        int largo_ai, fija, n;
        int legible = (*p == '(');
        if (*p == GS) { p++; continue; }
        if (legible) p++;
        fija = longitud_ai(p, &largo_ai);
        if (fija < 0) return 0;
        memcpy(ai, p, largo_ai);
        ai[largo_ai] = 0;
        p += largo_ai;
        if (legible) {
            if (*p != ')') return 0;
            p++;
        }
        if (fija > 0) {
            n = fija;
            if ((int)strlen(p) < n) return 0;
        } else {
            n = 0;
            while (p[n] && p[n] != GS && !(legible && p[n] == '(') && n < 20) n++;
        }
        if ((strcmp(ai, "01") == 0 || strcmp(ai, "17") == 0) && !digitos(p, n)) return 0;
        guardar(ai, p, n);
        p += n;
    }
    return strstr(g_lista, "(01)") != NULL ? 1 : 0;
}

char *GS1_Lista(void) { return copia(g_lista); }
char *GS1_CN(void) { return copia(g_cn); }
char *GS1_EAN13(void) { return copia(g_ean13); }
char *GS1_Caducidad(void) { return copia(g_caducidad); }
char *GS1_Lote(void) { return copia(g_lote); }
char *GS1_NSerie(void) { return copia(g_nserie); }
