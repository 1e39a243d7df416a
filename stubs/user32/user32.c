/*
 * Stand-in for SendMessage of Windows' user32.dll, for running igeterm under Mono on Linux,
 * where there is no user32.dll. Mono's DllImport finds it as libuser32.so on LD_LIBRARY_PATH.
 * It does what a Windows edit control does with the messages that kclass.sendMesClass names,
 * on the control that System.Windows.Forms.Control.FromHandle(hWnd) returns; a control that is
 * no TextBoxBase ignores them. On Windows the real user32.dll is used and this is not built.
 */
#include <stdint.h>
#include <mono/jit/jit.h>
#include <mono/metadata/object.h>

#define WM_CUT 0x300
#define WM_COPY 0x301
#define WM_PASTE 0x302
#define WM_CLEAR 0x303
#define EM_REPLACESEL 0xc2
#define EM_LINEINDEX 0xbb
#define EM_LINEFROMCHAR 0xc9

static MonoClass *control_class, *textbox_class;

/* Calls the TextBoxBase member name on box, as its own class overrides it. */
static MonoObject *call(MonoObject *box, const char *name, int count, void **args)
{
    MonoObject *exc = NULL;
    MonoMethod *method = mono_class_get_method_from_name(textbox_class, name, count);

    return mono_runtime_invoke(mono_object_get_virtual_method(box, method), box, args, &exc);
}

int SendMessage(void *hWnd, int msg, intptr_t wParam, intptr_t lParam)
{
    MonoObject *box;
    MonoString *text;
    mono_unichar2 *chars;
    void *args[1];
    int readonly, length, i, line, end;

    if (control_class == NULL)
    {
        MonoImage *image = mono_image_loaded("System.Windows.Forms");
        control_class = mono_class_from_name(image, "System.Windows.Forms", "Control");
        textbox_class = mono_class_from_name(image, "System.Windows.Forms", "TextBoxBase");
    }

    args[0] = &hWnd;
    box = mono_runtime_invoke(mono_class_get_method_from_name(control_class, "FromHandle", 1), NULL, args, NULL);

    if (box == NULL || mono_object_isinst(box, textbox_class) == NULL)
    {
        return 0;
    }

    readonly = *(MonoBoolean *)mono_object_unbox(call(box, "get_ReadOnly", 0, NULL));

    switch (msg)
    {
    case WM_CUT:
        if (!readonly)
        {
            call(box, "Cut", 0, NULL);
        }
        return 0;
    case WM_COPY:
        call(box, "Copy", 0, NULL);
        return 0;
    case WM_PASTE:
        if (!readonly)
        {
            call(box, "Paste", 0, NULL);
        }
        return 0;
    case WM_CLEAR:
    case EM_REPLACESEL:
        /* EM_REPLACESEL changes a read-only box too; lParam is NUL-terminated UTF-16 text. */
        if (msg == EM_REPLACESEL || !readonly)
        {
            args[0] = msg == WM_CLEAR ? mono_string_new(mono_domain_get(), "") : mono_string_from_utf16((mono_unichar2 *)lParam);
            call(box, "set_SelectedText", 1, args);
        }
        return 0;
    case EM_LINEFROMCHAR:
    case EM_LINEINDEX:
        /* Lines are counted by '\n': Mono's GetLineFromCharIndex answers one too many. */
        text = (MonoString *)call(box, "get_Text", 0, NULL);
        chars = mono_string_chars(text);
        length = mono_string_length(text);
        line = wParam;

        if (msg == EM_LINEFROMCHAR || wParam == -1)
        {
            end = (msg == EM_LINEFROMCHAR && wParam != -1) ? wParam : *(int *)mono_object_unbox(call(box, "get_SelectionStart", 0, NULL));

            for (i = line = 0; i < end && i < length; i++)
            {
                line += chars[i] == '\n';
            }

            if (msg == EM_LINEFROMCHAR)
            {
                return line;
            }
        }

        for (i = end = 0; end < line && i < length; i++)
        {
            end += chars[i] == '\n';
        }

        return end < line ? -1 : i;
    }

    return 0;
}
